// Stand-in for the setup host's contract assembly (VmSetupWizardTypes), which comes with the host
// and is not available here: the types the engine and the pages use. The host implements the
// interfaces of the engine parameter's parts.
using System.Collections.Generic;
using System.Windows.Forms;
using Cyleno.Controls;
using VmManagedSetupLib;
using VmSetupWizardTypes.Enums;
using VmSetupWizardTypes.Global;
using VmSetupWizardTypes.Interfaces;

namespace VmSetupWizardTypes.Enums
{
    public enum VmPredefinedDialog
    {
        Setup_Eula,
        Setup_Prereq,
        Setup_Progress,
        Setup_License,
        Setup_Modify,
        Setup_Repair
    }
}

namespace VmSetupWizardTypes.Interfaces
{
    public interface IDialogEngine
    {
        void Initialize(VmDialogEngineParameter dialogEngineParam, int nProductCount);
        List<VmWizardPageInfo> GetWizardPagesList();
        List<VmDialog> GetDialogList();
        string GetPropertyValue(string strPropertyAlias);
        List<object> GetInstallStagePrereqParameter(string strParamName);
        string GetWelcomeImage();
        string GetWizardIcon();
        string GetTopImage();
        string GetDefaultPath();
        string GetUninstallKeyName();
        bool LaunchCondition();
    }

    public interface ICustomDialog
    {
        WizardPage GetWizardPage();
        bool IsDialogEnabled();
        bool IsDialogPropertiesValid();
        void DialogAction();
        string GetCustomDialog(int nProductIndex);
        List<object> GetDialogData();
        void SetDialogData(List<object> lstData);
    }

    public interface IPackageHandleProvider
    {
        VmMsiInstall GetInstallHandle(int nProductIndex);
    }

    public interface ISetupConfiguration
    {
        bool Modify { get; }
        bool Repair { get; }
        bool Upgrade { get; }

        /// <summary>
        /// Whether product nProductIndex is selected.
        /// </summary>
        bool this[int nProductIndex] { get; }
    }

    public interface ICustomDialogExecutor
    {
        bool ExecuteCheckCustomDialog(WizardPage wizardPage);
        void DoActionWithUIHandling(VmMsiInstall msiInstall, string strAction);
    }

    public interface IWizardController
    {
        void SetNextButtonState(bool bEnabled);
        void SetBackButtonState(bool bEnabled);
        void SetNextButtonToInstall();
        IWin32Window MainFormHandle { get; }
    }

    public interface ISettingsHandler
    {
        void Add(string strName, object objValue);

        /// <summary>
        /// Null when nothing is stored under strName.
        /// </summary>
        object Get(string strName);
    }
}

namespace VmSetupWizardTypes.Global
{
    public class VmDialogEngineParameter
    {
        public IPackageHandleProvider PackageHandleProvider { get; set; }
        public ISetupConfiguration SetupConfiguration { get; set; }
        public ICustomDialogExecutor CustomDialogExecutor { get; set; }
        public IWizardController WizardController { get; set; }
        public ISettingsHandler SettingsHandler { get; set; }
    }

    /// <summary>
    /// One wizard slot: a predefined dialog of the host, or a custom dialog of the engine.
    /// </summary>
    public class VmWizardPageInfo
    {
        public VmWizardPageInfo(VmPredefinedDialog predefinedDialog)
        {
            PredefinedDialog = predefinedDialog;
        }

        public VmWizardPageInfo(ICustomDialog customDialog)
        {
            CustomDialog = customDialog;
        }

        /// <summary>
        /// Null for a custom dialog's slot.
        /// </summary>
        public VmPredefinedDialog? PredefinedDialog { get; private set; }

        /// <summary>
        /// Null for a predefined dialog's slot.
        /// </summary>
        public ICustomDialog CustomDialog { get; private set; }
    }

    /// <summary>
    /// One package dialog that the wizard takes over: its name in the package of product
    /// ProductIndex, and the custom dialog that stands for it.
    /// </summary>
    public class VmDialog
    {
        public VmDialog(string strName, int nProductIndex, ICustomDialog customDialog)
        {
            Name = strName;
            ProductIndex = nProductIndex;
            CustomDialog = customDialog;
        }

        public string Name { get; private set; }
        public int ProductIndex { get; private set; }
        public ICustomDialog CustomDialog { get; private set; }
    }

    public static class VmDialogEngineConstants
    {
        public enum CustomDialogType
        {
            VBRC = 0,
            VBR = 1
        }
    }
}
