/*
 * Lets the user either install a new local SQL Server instance or point the setup at an existing
 * one, and stores that choice as setup properties. The constructor fills the instance list from
 * the local SQL instances; if the fixed named instance is already present on this machine, the
 * install-new option is disabled and use-existing is selected. rbSQLInstallNewRenewStates enables
 * the instance and database controls only while use-existing is checked, and both radio buttons
 * call it when they change. IsDialogPropertiesValid checks the input and writes VbrSqlDB,
 * VbrSqlSrv and the Sql2008 setting, while DialogAction fills the fields from the registry once
 * during an upgrade.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Microsoft.Win32;

using VmSetupWizardTypes.Global;
using VmSetupWizardTypes.Interfaces;
using VmSetupWizardDialogEngineLib;
using VmSetupWizardUtil;
using VmSetupWizardUtil.SqlBrowser;

namespace VmBRSetup.Dialogs
{
    public partial class VmBRDialog_Sql : Form, ICustomDialog
    {
        public VmBRDialog_Sql(VmDialogEngineParameter dialogEngineParam, VmBRDialogEngine vbrDialogEngine)
        {
            m_dialogEngineParam = dialogEngineParam;
            m_vbrDialogEngine = vbrDialogEngine;
            InitializeComponent();
            // Has to run after InitializeComponent, because it fills the combo box and may change
            // the radio buttons that only exist after that call. The instance fields then follow
            // the checked radio button.
            EnumerateLocalSql();
            rbSQLInstallNewRenewStates();

            tbVBRDbName.Text = "CylenoBackup";
        }

        private void btSQLBrowse_Click(object sender, EventArgs e)
        {
            // The icon path is built from the assembly folder and the engine's wizard icon name;
            // the text in the combo box changes only when the browser returns OK.
            VmSqlBrowser dlgSqlBrowser = new VmSqlBrowser(Path.Combine(GeneralUtilProvider.AssemblyPath, m_vbrDialogEngine.GetWizardIcon()));
            if (DialogResult.OK == dlgSqlBrowser.ShowDialog(m_dialogEngineParam.WizardController.MainFormHandle))
            {
                cmbSQLInstance.Text = dlgSqlBrowser.Result;
            }
        }

        private void EnumerateLocalSql()
        {
            cmbSQLInstance.Items.Clear();
            string[] lstInstanceNames = VmSQLUtilProvider.GetLocalSQLInstances();
            foreach (string strInstanceName in lstInstanceNames)
            {
                cmbSQLInstance.Items.Add(strInstanceName);

                // The comparison ignores case, so on machine HOST1 an instance reported as host1\
                // with the same suffix still matches and the new-install option gets locked out.
                if(0 == String.Compare(strInstanceName, (Environment.MachineName + @"\VEEAMSQL2008R2"), true))
                {
                    rbSQLInstallNew.Enabled = false;
                    rbSQLInstallNew.Checked = false;
                    rbSQLUseExisting.Checked = true;
                    // Control states are refreshed here straight after the radio buttons are
                    // changed in code.
                    rbSQLInstallNewRenewStates();
                }
            }
            // Selecting the first found instance replaces the designer's default text; when
            // nothing is found, that default text stays.
            if (cmbSQLInstance.Items.Count > 0)
            {
                cmbSQLInstance.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Install-new disables the instance combo, Browse, the database box and their labels,
        /// because those values are fixed on that path.
        /// </summary>
        private void rbSQLInstallNewRenewStates()
        {
            if (rbSQLInstallNew.Checked)
            {
                btSQLBrowse.Enabled = false;
                cmbSQLInstance.Enabled = false;
                lblVBRDbName.Enabled = false;
                tbVBRDbName.Enabled = false;
                lblSqlInstance.Enabled = false;
            }
            else
            {
                cmbSQLInstance.Enabled = true;
                btSQLBrowse.Enabled = true;
                tbVBRDbName.Enabled = true;
                lblVBRDbName.Enabled = true;
                lblSqlInstance.Enabled = true;
            }
        }

        #region ICustomDialog Members

        public Cyleno.Controls.WizardPage GetWizardPage()
        {
            return wizardPageSQL;
        }

        public bool IsDialogEnabled()
        {
            // The page is skipped for modify and repair, but it is shown for a fresh install and
            // for an upgrade.
            return !m_dialogEngineParam.SetupConfiguration.Modify && !m_dialogEngineParam.SetupConfiguration.Repair;
        }

        public bool IsDialogPropertiesValid()
        {
            bool bValid = true;
            // The checks run in order and only the first failure is reported; the properties are
            // written only after all three checks pass.
            if (rbSQLUseExisting.Checked)
            {
                if (cmbSQLInstance.Text.Length == 0)
                {
                    MessageBox.Show(VmBRSetup.IDS_EMPTY_SQL_NAME, VmBRSetup.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    bValid = false;
                }
                else if (tbVBRDbName.Text.Length == 0)
                {
                    MessageBox.Show(VmBRSetup.IDS_EMPTY_DB_NAME, VmBRSetup.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    bValid = false;
                }
                else if (!VmSQLUtilProvider.CheckDBName(tbVBRDbName.Text))
                {
                    MessageBox.Show(string.Format(VmBRSetup.IDS_INVALID_DB_NAME, tbVBRDbName.Text), VmBRSetup.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    bValid = false;
                }
                else
                {
                    VmPropertyHandler.Add("VbrSqlDB", tbVBRDbName.Text);
                    VmPropertyHandler.Add("VbrSqlSrv", cmbSQLInstance.Text);
                    // The executor's check decides the result here, and Sql2008 is set to "false"
                    // whatever that check returns.
                    bValid = m_dialogEngineParam.CustomDialogExecutor.ExecuteCheckCustomDialog(wizardPageSQL);
                    m_dialogEngineParam.SettingsHandler.Add("Sql2008", "false");
                }
            }
            else
            {
                // On the new-instance path the fixed database name and machine-based instance are
                // written without any checks, and the method returns true.
                VmPropertyHandler.Add("VbrSqlDB", "CylenoBackup");
                VmPropertyHandler.Add("VbrSqlSrv", (Environment.MachineName + @"\VEEAMSQL2008R2"));
                m_dialogEngineParam.SettingsHandler.Add("Sql2008", "true");
            }
            return bValid;
        }
        
        public void DialogAction()
        {
            // The flag limits the registry prefill to the first call during an upgrade, so later
            // visits keep whatever the user has changed.
            if (m_dialogEngineParam.SetupConfiguration.Upgrade && !m_bUpgradeInitialization)
            {
                m_bUpgradeInitialization = true;
                rbSQLUseExisting.Checked = true;
                // If the key is missing, only the radio button change takes effect.
                RegistryKey regkeyVBRDatabaseInfo = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Cyleno\Cyleno Backup and Replication\");
                if (null != regkeyVBRDatabaseInfo)
                {
                    string sqlInstanceName = Convert.ToString(regkeyVBRDatabaseInfo.GetValue("SqlInstanceName"));
                    string sqlServerName = Convert.ToString(regkeyVBRDatabaseInfo.GetValue("SqlServerName"));
                    string databaseName = Convert.ToString(regkeyVBRDatabaseInfo.GetValue("SqlDatabaseName"));

                    if (!String.IsNullOrEmpty(sqlInstanceName) || !String.IsNullOrEmpty(sqlServerName))
                    {
                        // For example, server "(local)" with instance "INST" on machine HOST1
                        // becomes "HOST1\INST", which is then added to the list or selected if it
                        // is already there.
                        if (0 == String.Compare(sqlServerName, "(local)", true))
                        {
                            sqlServerName = Environment.MachineName;
                        }
                        if (!String.IsNullOrEmpty(sqlInstanceName))
                        {
                            sqlServerName += @"\" + sqlInstanceName;
                        }
                        if (!cmbSQLInstance.Items.Contains(sqlServerName))
                        {
                            cmbSQLInstance.Items.Add(sqlServerName);
                            cmbSQLInstance.SelectedIndex = cmbSQLInstance.Items.Count - 1;
                        }
                        else
                        {
                            cmbSQLInstance.SelectedIndex = cmbSQLInstance.Items.IndexOf(sqlServerName);
                        }
                    }
                    if (!String.IsNullOrEmpty(databaseName))
                    {
                        tbVBRDbName.Text = databaseName;
                    }

                    // The key is closed only after it opened successfully, which is the only path
                    // where there is one to close.
                    regkeyVBRDatabaseInfo.Close();
                }
            }
        }

        public string GetCustomDialog(int nProductIndex)
        {
            string sCustomDialog = String.Empty;
            // Only the VBR_COMPONENT product index returns "VBR_SQLSettings"; every other index
            // returns an empty string.
            if ((int)VmBRProductFeatures.VBR_COMPONENT == nProductIndex)
            {
                sCustomDialog = "VBR_SQLSettings";
            }
            return sCustomDialog;
        }
        #endregion

        private void rbSQLInstallNew_CheckedChanged(object sender, EventArgs e)
        {
            rbSQLInstallNewRenewStates();
        }

        private void rbSQLUseExisting_CheckedChanged(object sender, EventArgs e)
        {
            rbSQLInstallNewRenewStates();
        }

        public List<Object> GetDialogData()
        {
            List<Object> lstData = new List<Object>();
            // The order is install-new flag, instance text, database name; SetDialogData reads the
            // items back by these same positions.
            lstData.Add(rbSQLInstallNew.Checked);
            lstData.Add(cmbSQLInstance.Text);
            lstData.Add(tbVBRDbName.Text);
            return lstData;
        }

        public void SetDialogData(List<Object> lstData)
        {
            // An empty list leaves the controls unchanged; a non-empty one is indexed up to
            // position 2, so it needs all three items.
            if (lstData.Count > 0)
            {
                if (Convert.ToBoolean(lstData[0]))
                {
                    rbSQLInstallNew.Checked = true;
                }
                else
                {
                    rbSQLUseExisting.Checked = true;
                }
                cmbSQLInstance.Text = lstData[1].ToString();
                tbVBRDbName.Text = lstData[2].ToString();
            }
        }
    }
}
