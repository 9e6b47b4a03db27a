/*
 * Shows a wizard page that collects an optional license file path for product index 1 and passes
 * it to the setup engine. The constructor runs an installer action through an install handle,
 * reads LICENSEISFOUNDONREGISTRY, shows either the already-installed note or the free-mode note,
 * and then closes the handle. IsDialogPropertiesValid stores the path under VbrLicFile before the
 * engine's check runs. GetDialogData and SetDialogData carry the same path as a one-item list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Cyleno.Controls;
using VmSetupWizardTypes.Global;
using VmSetupWizardTypes.Interfaces;
using VmSetupWizardDialogEngineLib;
using VmManagedSetupLib;

namespace VmBRSetup.Dialogs
{
    public partial class VmBRDialog_LicPath : Form, ICustomDialog
    {
        VmDialogEngineParameter m_dialogEngineParam = null;

        public VmBRDialog_LicPath(VmDialogEngineParameter dialogEngineParam)
        {
            InitializeComponent();

            m_dialogEngineParam = dialogEngineParam;

            //Display the no license note if license does not exist on the machine
            VmManagedSetupLib.VmMsiInstall m_msi;
            m_msi = m_dialogEngineParam.PackageHandleProvider.GetInstallHandle(1);
            m_msi.DoAction("VmaLicenseCheckRegistry64");
            // The comparison ignores case, and only "1" counts as a found license; any other value
            // shows the free-mode note instead.
            if (string.Compare(m_msi.GetProperty("LICENSEISFOUNDONREGISTRY").ToString(), "1", true) == 0)
            {
                lblFreeModeInfo.Visible = false;
                lblLicFound.Visible = true;
            }
            else
            {
                lblFreeModeInfo.Visible = true;
                lblLicFound.Visible = false;
            }
            m_msi.CloseHandle();
        }

        #region ICustomDialog Members

        public WizardPage GetWizardPage()
        {
            return wizardPage;
        }

        public bool IsDialogEnabled()
        {
            return (!m_dialogEngineParam.SetupConfiguration.Modify &&
                    !m_dialogEngineParam.SetupConfiguration.Repair &&
                    m_dialogEngineParam.SetupConfiguration[1]);
        }

        public bool IsDialogPropertiesValid()
        {
            bool success = false;
            // The path is stored before the check runs, and it is stored even when the text box is
            // empty, which is the case when no license file was chosen.
            VmPropertyHandler.Add("VbrLicFile", tbLicFilePath.Text);

            success = m_dialogEngineParam.CustomDialogExecutor.ExecuteCheckCustomDialog(wizardPage);
            if (!success)
            {
                // The text box is disabled, so after a failed check only Browse or SetDialogData
                // can fill it again.
                tbLicFilePath.Text = String.Empty;
            }
            return success;
        }

        public void DialogAction()
        {
        }

        public string GetCustomDialog(int nProductIndex)
        {
            string strDialog = string.Empty;

            // Only product index 1 maps to a custom dialog name; every other index yields an empty
            // string.
            if (1 == nProductIndex)
            {
                strDialog = "VBR_License";
            }
            return strDialog;
        }
        #endregion

        private void btnLicFileBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "License files (*.lic)|*.lic";
            DialogResult result = openFileDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                tbLicFilePath.Text = openFileDialog.FileName;
            }
        }

        #region Dialog Data
        public List<object> GetDialogData()
        {
            return new List<object>(1) { tbLicFilePath.Text };
        }

        public void SetDialogData(List<object> lstData)
        {
            // An empty list leaves the current path as it is, and only the first item is read.
            if (lstData.Count > 0)
            {
                tbLicFilePath.Text = lstData[0].ToString();
            }
        }
        #endregion
    }
}
