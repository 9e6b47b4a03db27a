/*
 * Assembles the setup wizard for the backup product and answers the host's queries about it.
 * Initialize builds the custom dialogs in the order listed, maps fixed slot numbers to the
 * built-in dialogs, and hands both to a VmDialogProcessor. GetWizardPagesList and GetDialogList
 * delegate to that processor, so Initialize must run first or they hit a null field. Property
 * lookups go to VmPropertyHandler, the same store the license dialog writes into, and the
 * remaining methods return constant resource paths and names.
 */
using System.Collections.Generic;
using VmSetupWizardTypes.Enums;
using VmSetupWizardTypes.Global;
using VmSetupWizardTypes.Interfaces;
using VmSetupWizardDialogEngineLib;
using VmBRSetup.Dialogs;
using VmSetupWizardUtil;

namespace VmBRSetup
{
    public class VmBRDialogEngine : IDialogEngine
    {
        private VmDialogProcessor m_dialogProcessor = null;

        public VmBRDialogEngine()
        {
        }

        public void Initialize(VmDialogEngineParameter dialogEngineParam, int nProductCount)
        {
            //Create custom dialog instances
            List<ICustomDialog> lstCustomDialogs = new List<ICustomDialog>();

            lstCustomDialogs.Add(new VmBRDialog_Welcome());
            lstCustomDialogs.Add(new VmBRDialog_LicPath(dialogEngineParam));
            lstCustomDialogs.Add(new VmBRDialog_Credential(dialogEngineParam));
            // The SQL dialog also receives this engine instance, unlike the other dialogs.
            lstCustomDialogs.Add(new VmBRDialog_Sql(dialogEngineParam, this));
            lstCustomDialogs.Add(new VmBRDialog_PortConfig(dialogEngineParam));
            lstCustomDialogs.Add(new VmBRDialog_DirInfo(dialogEngineParam));
            lstCustomDialogs.Add(new VmBRDialog_ReadyToInstall(dialogEngineParam));
            lstCustomDialogs.Add(new VmBRDialog_Finished(dialogEngineParam));

            //Define predefined dialog index's
            Dictionary<int, VmPredefinedDialog> dicPredefinedDialogs = new Dictionary<int, VmPredefinedDialog>();
            // Keys are slot numbers and are not consecutive; Dictionary.Add throws on a repeated
            // key, so each slot can be listed only once.
            dicPredefinedDialogs.Add(1, VmPredefinedDialog.Setup_Eula);
            dicPredefinedDialogs.Add(2, VmPredefinedDialog.Setup_Prereq);
            dicPredefinedDialogs.Add(3, VmPredefinedDialog.Setup_Progress);
            dicPredefinedDialogs.Add(5, VmPredefinedDialog.Setup_License);
            dicPredefinedDialogs.Add(6, VmPredefinedDialog.Setup_Modify);
            dicPredefinedDialogs.Add(12, VmPredefinedDialog.Setup_Repair);

            //Construct the dialog processor with information
            m_dialogProcessor = new VmDialogProcessor(lstCustomDialogs,
                                                14,
                                                nProductCount,
                                                dicPredefinedDialogs);

        }

        public List<VmWizardPageInfo> GetWizardPagesList()
        {
            return m_dialogProcessor.GetWizardPagesList();
        }

        public List<VmDialog> GetDialogList()
        {
            return m_dialogProcessor.GetDialogList();
        }

        public string GetPropertyValue(string strPropertyAlias)
        {
            return VmPropertyHandler.Get(strPropertyAlias);
        }

        public List<object> GetInstallStagePrereqParameter(string strParamName)
        {
            List<object> lstData = null;

            // The comparison ignores case, so "sql2008" also matches; any other name returns null,
            // which callers must expect.
            if (string.Compare(strParamName, "Sql2008", true) == 0)
            {
                lstData = new List<object>();
                // The order is fixed: instance name, then the user and password. The last two are
                // read from the property store at call time, so they reflect whatever is stored
                // under VbrServiceUser and VbrServicePwd at that moment.
                lstData.Add("VEEAMSQL2008R2");
                lstData.Add(VmPropertyHandler.Get("VbrServiceUser"));
                lstData.Add(VmPropertyHandler.Get("VbrServicePwd"));
            }
            return lstData;
        }

        public string GetWelcomeImage()
        {
            return @"res\SideImage.png";
        }

        public string GetWizardIcon()
        {
            return @"res\VBIcon.ico";
        }

        public string GetTopImage()
        {
            return @"res\TopImage.png";
        }

        public string GetDefaultPath()
        {
            // A relative folder with a trailing backslash and no drive or root.
            return @"Cyleno\Backup and Replication\";
        }

        public string GetUninstallKeyName()
        {
            return "Cyleno Backup & Replication";
        }

        public bool LaunchCondition()
        {
            // Always returns true; no condition is checked.
            return true;
        }
    }


}
