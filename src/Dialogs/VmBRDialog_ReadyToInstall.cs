/*
 * Shows a read-only summary of the chosen setup just before installation. The constructor turns
 * the designer grid into a two-column table with no headers, borders or visible selection.
 * DialogAction rebuilds that table from the settings handler and property handler for a fresh
 * install, or hides it and shows a single caption for modify, repair or upgrade, and then switches
 * the wizard's next button to Install. The page is always enabled and valid, and keeps no data of
 * its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using VmSetupWizardTypes.Global;
using VmSetupWizardTypes.Interfaces;

namespace VmBRSetup.Dialogs
{
    public partial class VmBRDialog_ReadyToInstall : Form, ICustomDialog
    {
        public VmBRDialog_ReadyToInstall(VmDialogEngineParameter dialogEngineParam)
        {
            // The grid exists only after InitializeComponent, so all of the column setup below has
            // to follow it.
            InitializeComponent();
            m_dialogEngineParam = dialogEngineParam;
            // Columns initialization
            DataGridViewColumn newColumn = new DataGridViewColumn();
            newColumn.Name = "Category";
            DataGridViewCell cell = new DataGridViewTextBoxCell();
            // Both columns share this one text-box cell template.
            newColumn.CellTemplate = cell;
            dataGridViewSummary.Columns.Insert(0, newColumn);
            DataGridViewColumn newColumn2 = new DataGridViewColumn();
            newColumn2.Name = "Value";
            newColumn2.CellTemplate = cell;
            dataGridViewSummary.Columns.Insert(1, newColumn2);
            dataGridViewSummary.Columns[0].Width = 150;
            // The value column takes the rest of the grid width: with the designer width of 513 it
            // is 513 - 150 - 20 = 343 pixels.
            dataGridViewSummary.Columns[1].Width = dataGridViewSummary.Width - dataGridViewSummary.Columns[0].Width - 20;
            // Wrapping here, together with AutoResizeRows in DialogAction, lets a long path or
            // name take several lines instead of being cut off.
            dataGridViewSummary.Columns[1].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridViewSummary.AllowUserToAddRows = false;
            dataGridViewSummary.AllowUserToDeleteRows = false;
            dataGridViewSummary.AllowUserToOrderColumns = false;
            dataGridViewSummary.AllowUserToResizeColumns = false;
            dataGridViewSummary.AllowUserToResizeRows = false;
            dataGridViewSummary.ReadOnly = true;
            dataGridViewSummary.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewSummary.ColumnHeadersVisible = false;
            dataGridViewSummary.RowHeadersVisible = false;
            dataGridViewSummary.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Selection colours are set to the normal colours, so full-row selection never shows a
            // highlight.
            dataGridViewSummary.DefaultCellStyle.SelectionBackColor = dataGridViewSummary.DefaultCellStyle.BackColor;
            dataGridViewSummary.DefaultCellStyle.SelectionForeColor = dataGridViewSummary.DefaultCellStyle.ForeColor;
        }

        #region ICustomDialog Members

        public Cyleno.Controls.WizardPage GetWizardPage()
        {
            return wizardPageReadyToInstall;
        }
        
        public bool IsDialogEnabled()
        {
            return true;
        }

        public bool IsDialogPropertiesValid()
        {
            return true;
        }

        /// <summary>
        /// Appends a row whose cells go in column order, with a colon added to the label; for
        /// example ("Database name", x) shows "Database name:" next to x.
        /// </summary>
        private void AddRecord(string strLabel, string strData)
        {
            object[] values = new object[2];
            values[0] = strLabel + ":";
            values[1] = strData;

            dataGridViewSummary.Rows.Add(values);
        }

        public void DialogAction()
        {
            // Modify, repair and upgrade show only the caption, because there is no new
            // configuration to list.
            if (m_dialogEngineParam.SetupConfiguration.Modify ||
                m_dialogEngineParam.SetupConfiguration.Repair ||
                m_dialogEngineParam.SetupConfiguration.Upgrade)
            {
                dataGridViewSummary.Visible = false;
                lblReadyToInstallInfo.Visible = false;
                lblFollowingConfig.Visible = false;
                lblModifyRepairCaption.Visible = true;
            }
            else
            {
                // Install
                dataGridViewSummary.Rows.Clear();
                // Install dir
                object objValue = m_dialogEngineParam.SettingsHandler.Get("rootdir");
                // The folder row is left out when the setting is null or empty; the other rows are
                // added even if their property is empty.
                if (objValue != null && false == String.IsNullOrEmpty(objValue.ToString()))
                {
                    AddRecord("Installation folder", objValue.ToString());
                }
                // SQL Server
                AddRecord("SQL Server", VmSetupWizardDialogEngineLib.VmPropertyHandler.Get("VbrSqlSrv"));
                AddRecord("Database name", VmSetupWizardDialogEngineLib.VmPropertyHandler.Get("VbrSqlDB"));
                AddRecord("Service account", VmSetupWizardDialogEngineLib.VmPropertyHandler.Get("VbrServiceUser"));

                // The catalog port and catalog path rows appear only when the setup configuration
                // flag at the VBRC dialog-type index is set.
                if (m_dialogEngineParam.SetupConfiguration[(int)VmDialogEngineConstants.CustomDialogType.VBRC])
                {
                    AddRecord("Catalog service port", VmSetupWizardDialogEngineLib.VmPropertyHandler.Get("CatalogServicePort"));
                }

                AddRecord("Service port", VmSetupWizardDialogEngineLib.VmPropertyHandler.Get("VbrServicePort"));

                AddRecord("vPower NFS Root folder", VmSetupWizardDialogEngineLib.VmPropertyHandler.Get("VbrNfsDatastore"));
                if (m_dialogEngineParam.SetupConfiguration[(int)VmDialogEngineConstants.CustomDialogType.VBRC])
                {
                    AddRecord("Guest file system catalog", VmSetupWizardDialogEngineLib.VmPropertyHandler.Get("CatalogPath"));
                }

                // Rows are resized after they have all been added, so wrapped values get their
                // full height.
                dataGridViewSummary.AutoResizeRows();
            }
            // This runs on both branches, so the next button reads Install whichever view is
            // shown.
            m_dialogEngineParam.WizardController.SetNextButtonToInstall();
        }

        public string GetCustomDialog(int nProductIndex)
        {
            return String.Empty;
        }

        /// <summary>
        /// The list is always empty, and SetDialogData below ignores what it is given.
        /// </summary>
        public List<Object> GetDialogData()
        {
            List<Object> lstData = new List<Object>();
            return lstData;
        }

        public void SetDialogData(List<Object> lstData)
        {
        }

        #endregion
    }
}
