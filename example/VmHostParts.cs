// The parts of the engine parameter that the start implements as the setup host does.
using System.Collections.Generic;
using Microsoft.Win32;
using VmManagedSetupLib;
using VmSetupWizardTypes.Interfaces;

namespace VmBRSetupHost
{
    /// <summary>
    /// Both products selected; Upgrade when the product's registry key exists. A caller may set
    /// every flag.
    /// </summary>
    public class VmHostSetupConfiguration : ISetupConfiguration
    {
        private bool[] m_arrProductSelected = { true, true };

        public VmHostSetupConfiguration()
        {
            using (RegistryKey regkeyProduct = Registry.LocalMachine.OpenSubKey(VmHostWindow.ProductKey))
            {
                Upgrade = regkeyProduct != null;
            }
        }

        public bool Modify { get; set; }
        public bool Repair { get; set; }
        public bool Upgrade { get; set; }

        public bool this[int nProductIndex]
        {
            get { return m_arrProductSelected[nProductIndex]; }
            set { m_arrProductSelected[nProductIndex] = value; }
        }
    }

    public class VmHostSettings : ISettingsHandler
    {
        private Dictionary<string, object> m_dicSettings = new Dictionary<string, object>();

        public void Add(string strName, object objValue)
        {
            m_dicSettings[strName] = objValue;
        }

        public object Get(string strName)
        {
            object objValue;
            return m_dicSettings.TryGetValue(strName, out objValue) ? objValue : null;
        }
    }

    public class VmHostPackageHandles : IPackageHandleProvider
    {
        public VmMsiInstall GetInstallHandle(int nProductIndex)
        {
            return new VmMsiInstall(nProductIndex);
        }
    }
}
