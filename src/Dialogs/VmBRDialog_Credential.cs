/*
 * Collects the service account name and password for the installer on a single wizard page. The
 * constructor loads the page icon, stores the engine parameter and fills the user name combo from
 * the install package. The Next button is enabled whenever the user name text is non-empty,
 * through both TextChanged and DialogAction. On validation the typed name goes through
 * VmAccountHelper.LookupAccount, and the result plus the password are stored under both the Vbr
 * and Catalog property names before the engine's custom check runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Controls;
using VmSetupWizardTypes.Global;
using VmSetupWizardTypes.Interfaces;
using VmSetupWizardDialogEngineLib;
using VmSetupWizardUtil;
using VmManagedSetupLib;
using System.Drawing;

namespace VmBRSetup.Dialogs {
	public partial class VmBRDialog_Credential: Form, ICustomDialog {

		#region Private variables
		/// <summary>
		/// Supplies the install handle, setup configuration, wizard controller and custom check
		/// executor used throughout the page.
		/// </summary>
		private VmDialogEngineParameter m_dialogEngineParam;
		#endregion

		#region Constructor
		public VmBRDialog_Credential(VmDialogEngineParameter dialogEngineParam) {
			InitializeComponent();
            pbCredentials.Image = Image.FromFile(GeneralUtilProvider.AssemblyPath + @"res\CredUIDialogIcon.ico");
            m_dialogEngineParam = dialogEngineParam;
            // Must follow the assignment above, because EnumUserAccount reads m_dialogEngineParam.
            EnumUserAccount();
		}

        private void EnumUserAccount() {
            using (VmMsiInstall installHandler = m_dialogEngineParam.PackageHandleProvider.GetInstallHandle(VmSetupWizardDatabaseArea.IS_ANY)) {
                // The action runs first, then the VBR_SERVICE_USER combo values are read through
                // the same handle.
                installHandler.DoAction(@"VmAEnumUserAccounts");
                VmMsiComboBox cbAccountEnum = new VmMsiComboBox(@"VBR_SERVICE_USER", installHandler.Handle);
                string[] accounts = cbAccountEnum.Get();
                // Cleared first so the combo holds only the entries just read.
                cmbServiceUsername.Items.Clear();
                for (int i = 0; i < accounts.Length; i++) {
                    cmbServiceUsername.Items.Add(accounts[i]);
                }
                // Setting Text raises TextChanged, so the Next button state follows this
                // preselected value.
                cmbServiceUsername.Text = cbAccountEnum.GetSelection();
            }
        }

		public WizardPage GetWizardPage() {
			return wizardPageCredUI;
		}

		public bool IsDialogEnabled() {
            // The page is shown when either the VBRC or the VBR flag is set.
            return m_dialogEngineParam.SetupConfiguration[(int)VmDialogEngineConstants.CustomDialogType.VBRC]
                || m_dialogEngineParam.SetupConfiguration[(int)VmDialogEngineConstants.CustomDialogType.VBR];
		}

		public bool IsDialogPropertiesValid() {
			bool isValid = false;
            // An empty result from the lookup is treated as failure.
            string accName = VmAccountHelper.LookupAccount(cmbServiceUsername.Text);
            if (accName.Length > 0) {
                // The resolved name replaces the typed one, so the properties and GetDialogData
                // use it.
                cmbServiceUsername.Text = accName;
                VmPropertyHandler.Add(@"VbrServiceUser", cmbServiceUsername.Text);
                VmPropertyHandler.Add(@"VbrServicePwd", tbServicePassword.Text);
                // The catalog service receives the same account and password as the main service.
                VmPropertyHandler.Add(@"CatalogServiceUser", cmbServiceUsername.Text);
                VmPropertyHandler.Add(@"CatalogServicePwd", tbServicePassword.Text);
                isValid = m_dialogEngineParam.CustomDialogExecutor.ExecuteCheckCustomDialog(wizardPageCredUI);
            } 
            else {
                // The error code comes from the last platform call that recorded a Win32 error.
                MessageBox.Show(string.Format(VmBRSetup.IDS_ACCOUNT_LOOKUP_FAILED, cmbServiceUsername.Text, System.Runtime.InteropServices.Marshal.GetLastWin32Error()), VmBRSetup.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return isValid;
		}

		public void DialogAction() {
            // Only the user name is checked here; an empty password still enables Next.
            m_dialogEngineParam.WizardController.SetNextButtonState(cmbServiceUsername.Text.Length > 0);
		}

		/// <summary>
		/// Returns "VBR_CredUI" for VBR_COMPONENT and an empty string for any other index.
		/// </summary>
		public string GetCustomDialog(int nProductIndex) {
			string strErrorDialog = String.Empty;

			switch (nProductIndex) {
				case (int)VmBRProductFeatures.VBR_COMPONENT:
					strErrorDialog = @"VBR_CredUI";  
					break;
				default:
					strErrorDialog = String.Empty;
					break;
			}

			return strErrorDialog;
		}
		#endregion

        #region Private functions

        private void btServiceBrowse_Click(object sender, EventArgs e) {
            // The form's window handle is passed to the picker as its owner, so it is created
            // first if needed.
            if (!IsHandleCreated) {
                CreateHandle();
            }

            string username = VmObjectPickerProvider.GetAccountFromObjectPicker(Handle);
            // A cancelled or empty pick leaves both fields unchanged. A new account clears the
            // password, which belonged to the previous name.
            if (!string.IsNullOrEmpty(username)) {
                cmbServiceUsername.Text = username;
                tbServicePassword.Text = "";
            }
        }

        private void cmbServiceUsername_TextChanged(object sender, EventArgs e) {
            m_dialogEngineParam.WizardController.SetNextButtonState(cmbServiceUsername.Text.Length > 0);
        }

        #endregion

        #region ICustomDialog interface
        /// <summary>
        /// The order is user name, then password, matching SetDialogData.
        /// </summary>
        public List<Object> GetDialogData() {
            return new List<Object> { 
                cmbServiceUsername.Text,
                tbServicePassword.Text
            };
        }

        public void SetDialogData(List<Object> lstData) {
            // An empty list leaves the current fields unchanged.
            if (0 < lstData.Count) {
                cmbServiceUsername.Text = lstData[0].ToString();
                tbServicePassword.Text = lstData[1].ToString();
            }
        }
        #endregion
    }
}
