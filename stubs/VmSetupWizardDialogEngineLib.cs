// Stand-in for the setup host's dialog engine library (VmSetupWizardDialogEngineLib), which comes
// with the host and is not available here: the page layout, the package dialog list and the
// property store the pages write to.
using System.Collections.Generic;
using VmSetupWizardTypes.Enums;
using VmSetupWizardTypes.Global;
using VmSetupWizardTypes.Interfaces;

namespace VmSetupWizardDialogEngineLib
{
    public class VmDialogProcessor
    {
        private List<VmWizardPageInfo> m_lstWizardPages = new List<VmWizardPageInfo>();
        private List<VmDialog> m_lstDialogs = new List<VmDialog>();

        /// <summary>
        /// Lays out nPageCount slots: the predefined dialog where dicPredefinedDialogs names the
        /// index, the custom dialogs filling the free slots in list order.
        /// </summary>
        public VmDialogProcessor(List<ICustomDialog> lstCustomDialogs,
                                 int nPageCount,
                                 int nProductCount,
                                 Dictionary<int, VmPredefinedDialog> dicPredefinedDialogs)
        {
            int nNextCustom = 0;
            for (int i = 0; i < nPageCount; i++)
            {
                VmPredefinedDialog predefinedDialog;
                if (dicPredefinedDialogs.TryGetValue(i, out predefinedDialog))
                {
                    m_lstWizardPages.Add(new VmWizardPageInfo(predefinedDialog));
                }
                else if (nNextCustom < lstCustomDialogs.Count)
                {
                    m_lstWizardPages.Add(new VmWizardPageInfo(lstCustomDialogs[nNextCustom++]));
                }
            }

            foreach (ICustomDialog customDialog in lstCustomDialogs)
            {
                for (int nProduct = 0; nProduct < nProductCount; nProduct++)
                {
                    string strName = customDialog.GetCustomDialog(nProduct);
                    if (!string.IsNullOrEmpty(strName))
                    {
                        m_lstDialogs.Add(new VmDialog(strName, nProduct, customDialog));
                    }
                }
            }
        }

        public List<VmWizardPageInfo> GetWizardPagesList()
        {
            return m_lstWizardPages;
        }

        public List<VmDialog> GetDialogList()
        {
            return m_lstDialogs;
        }
    }

    /// <summary>
    /// The values the pages store for the install, by alias.
    /// </summary>
    public static class VmPropertyHandler
    {
        private static Dictionary<string, string> s_dicProperties = new Dictionary<string, string>();

        public static void Add(string strAlias, string strValue)
        {
            s_dicProperties[strAlias] = strValue;
        }

        /// <summary>
        /// An empty string when nothing is stored under strAlias.
        /// </summary>
        public static string Get(string strAlias)
        {
            string strValue;
            return s_dicProperties.TryGetValue(strAlias, out strValue) ? strValue : string.Empty;
        }
    }
}
