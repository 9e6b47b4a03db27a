/*
 * Collects the TCP ports for the backup service and the catalog service on a fresh install and
 * checks each one through an installer action before the wizard moves on. The constructor builds
 * two parallel lists: the text boxes, and descriptions taken from each product's ProductName.
 * IsDialogPropertiesValid walks these lists by index. DialogAction hides the catalog port when the
 * Console product is not selected, and hidden boxes are skipped by the check. GetDialogData and
 * SetDialogData carry the two port texts in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Controls;
using VmSetupWizardTypes.Global;
using VmSetupWizardTypes.Interfaces;
using VmSetupWizardDialogEngineLib;
using VmManagedSetupLib;

namespace VmBRSetup.Dialogs
{
    public class VmBRDialog_PortConfig : System.Windows.Forms.Form, ICustomDialog
    {
        #region Private variables
        VmDialogEngineParameter m_dialogEngineParam = null;
        /// <summary>
        /// Matched by index with m_lstPortDescription: 0 is the backup service port and 1 the
        /// catalog port. A new box needs its description at the same index.
        /// </summary>
        List<TextBox> m_lstPortTb;
        List<string> m_lstPortDescription;
        #endregion

        #region ContructorDestructors
        public VmBRDialog_PortConfig(VmDialogEngineParameter dialogEngineParam)
        {
            InitializeComponent();
            m_dialogEngineParam = dialogEngineParam;
            m_lstPortTb = new List<TextBox>();
            m_lstPortTb.Add(tbVBRPort);
            m_lstPortTb.Add(tbCatalogPort);

            m_lstPortDescription = new List<string>();

            // The handle is disposed right after ProductName is read. The text "<ProductName>
            // service port" is later passed to the port check as the port's name.
            using (VmMsiInstall msiInstall = m_dialogEngineParam.PackageHandleProvider.GetInstallHandle((int)MsiInstallProductIndex.Server))
            {
                m_lstPortDescription.Add(msiInstall.GetProperty("ProductName") + " service port");
            }

            using (VmMsiInstall msiInstall = m_dialogEngineParam.PackageHandleProvider.GetInstallHandle((int)MsiInstallProductIndex.Console))
            {
                m_lstPortDescription.Add(msiInstall.GetProperty("ProductName") + " service port");
            }
        }
        #endregion

        #region Properties
        public WizardPage GetWizardPage()
        {
            return this.wizardPagePort;
        }

        public bool IsDialogEnabled()
        {
            // The page appears only on a fresh install; in modify, repair or upgrade mode the
            // ports are not asked for.
            return !m_dialogEngineParam.SetupConfiguration.Modify && !m_dialogEngineParam.SetupConfiguration.Repair && !m_dialogEngineParam.SetupConfiguration.Upgrade;
        }

        public bool IsDialogPropertiesValid()
        {            
            bool retVal = true;

            // Both values are stored before validation, and even when the catalog box is hidden.
            VmPropertyHandler.Add("VbrServicePort", tbVBRPort.Text);

            VmPropertyHandler.Add("CatalogServicePort", tbCatalogPort.Text);
            

            List<string> lstPortsValue = new List<string>();

            for (int i = 0; i < m_lstPortTb.Count; i++)
            {
                if (m_lstPortTb[i].Visible)
                {
                    string checkPortResult = string.Empty;
                    // Every check uses the Server install handle, whichever product the port
                    // belongs to. Input properties are set on it, the action runs, and the result
                    // is read back before the handle is disposed.
                    using (VmMsiInstall msiInstall = m_dialogEngineParam.PackageHandleProvider.GetInstallHandle((int)MsiInstallProductIndex.Server))
                    {
                        msiInstall.SetProperty("VM_CHECK_TCP_PORT", m_lstPortTb[i].Text);
                        msiInstall.SetProperty("VM_CHECK_TCP_PORT_NAME", m_lstPortDescription[i]);

                        m_dialogEngineParam.CustomDialogExecutor.DoActionWithUIHandling(msiInstall, "VmaCheckLocalTcpBackup");

                        checkPortResult = msiInstall.GetProperty("VM_CHECK_TCP_PORT_RESULT");
                    }

                    // Only the exact string "1" counts as success, so an empty result fails. On
                    // failure the box is focused with its text selected, and the loop stops
                    // without checking later ports.
                    if (string.Compare(checkPortResult, "1") != 0)
                    {
                        retVal = false;
                        m_lstPortTb[i].Focus();
                        m_lstPortTb[i].SelectionStart = 0;
                        m_lstPortTb[i].SelectionLength = m_lstPortTb[i].Text.Length;
                        break;
                    }
                    lstPortsValue.Add(m_lstPortTb[i].Text);
                }
            }

            if (retVal)
            {
                // Runs only when every visible port passed. Example: both boxes hold 9392, each
                // check returns "1", and lstPortsValue is {9392, 9392]. Distinct gives 1 item
                // against 2, so the message shows and the page stays.
                if (lstPortsValue.Distinct().Count() != lstPortsValue.Count)
                {
                    retVal = false;
                    System.Windows.Forms.MessageBox.Show(VmBRSetup.IDS_SAME_PORTS, VmBRSetup.IDS_MB_CAPTION,
                                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return retVal;
        }

        public void DialogAction()
        {
            // When the Console product is not selected, the catalog box is hidden and the
            // validation skips it.
            tbCatalogPort.Visible = m_dialogEngineParam.SetupConfiguration[(int)MsiInstallProductIndex.Console];
            lblCatalogPort.Visible = m_dialogEngineParam.SetupConfiguration[(int)MsiInstallProductIndex.Console];
        }

        public String GetCustomDialog(int nProductIndex)
        {
            return string.Empty;
        }
        #endregion

        #region ICustomDialog Members
        /// <summary>
        /// The order is catalog port, then backup port; SetDialogData reads the list in that order.
        /// </summary>
        public List<object> GetDialogData()
        {
            List<object> retVal = new List<object>();

            retVal.Add(tbCatalogPort.Text);
            retVal.Add(tbVBRPort.Text);

            return retVal;
        }

        public void SetDialogData(List<object> lstData)
        {
            // A non-empty list must hold at least two items, since index 1 is read without a
            // check.
            if (lstData.Count > 0)
            {
                tbCatalogPort.Text = lstData[0].ToString();
                tbVBRPort.Text = lstData[1].ToString();
            }

        }
        #endregion

        private void tbCatalogPort_Leave(object sender, EventArgs e)
        {
            // Strips leading zeros when focus leaves, so "09393" becomes "9393", and "0" or "000"
            // becomes an empty string.
            tbCatalogPort.Text = tbCatalogPort.Text.TrimStart('0');
        }

        private void tbVBRPort_Leave(object sender, EventArgs e)
        {
            tbVBRPort.Text = tbVBRPort.Text.TrimStart('0');
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The default ports are 9392 and 9393, and each box is limited to five characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizard1 = new Cyleno.Controls.Wizard();
            this.wizardPagePort = new Cyleno.Controls.WizardPage();
            this.tbCatalogPort = new System.Windows.Forms.TextBox();
            this.lblCatalogPort = new System.Windows.Forms.Label();
            this.tbVBRPort = new System.Windows.Forms.TextBox();
            this.lblVBRPort = new System.Windows.Forms.Label();
            this.wizard1.SuspendLayout();
            this.wizardPagePort.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.Controls.Add(this.wizardPagePort);
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(539, 350);
            this.wizard1.SizeWizard = new System.Drawing.Size(555, 388);
            this.wizard1.TabIndex = 0;
            this.wizard1.WizardPages.AddRange(new Cyleno.Controls.WizardPage[] {
            this.wizardPagePort});
            // 
            // wizardPagePort
            // 
            this.wizardPagePort.Controls.Add(this.tbCatalogPort);
            this.wizardPagePort.Controls.Add(this.lblCatalogPort);
            this.wizardPagePort.Controls.Add(this.tbVBRPort);
            this.wizardPagePort.Controls.Add(this.lblVBRPort);
            this.wizardPagePort.Description = "Specify port configuration to be used by Cyleno Backup & Replication.";
            this.wizardPagePort.Location = new System.Drawing.Point(0, 0);
            this.wizardPagePort.Name = "wizardPagePort";
            this.wizardPagePort.Size = new System.Drawing.Size(539, 302);
            this.wizardPagePort.TabIndex = 11;
            this.wizardPagePort.Title = "Port Сonfiguration";
            // 
            // tbCatalogPort
            // 
            this.tbCatalogPort.Location = new System.Drawing.Point(159, 102);
            this.tbCatalogPort.MaxLength = 5;
            this.tbCatalogPort.Name = "tbCatalogPort";
            this.tbCatalogPort.Size = new System.Drawing.Size(64, 20);
            this.tbCatalogPort.TabIndex = 18;
            this.tbCatalogPort.Text = "9393";
            this.tbCatalogPort.Leave += new System.EventHandler(this.tbCatalogPort_Leave);
            // 
            // lblCatalogPort
            // 
            this.lblCatalogPort.AutoSize = true;
            this.lblCatalogPort.Location = new System.Drawing.Point(12, 105);
            this.lblCatalogPort.Name = "lblCatalogPort";
            this.lblCatalogPort.Size = new System.Drawing.Size(104, 13);
            this.lblCatalogPort.TabIndex = 17;
            this.lblCatalogPort.Text = "Catalog service port:";
            // 
            // tbVBRPort
            // 
            this.tbVBRPort.Location = new System.Drawing.Point(159, 76);
            this.tbVBRPort.MaxLength = 5;
            this.tbVBRPort.Name = "tbVBRPort";
            this.tbVBRPort.Size = new System.Drawing.Size(64, 20);
            this.tbVBRPort.TabIndex = 16;
            this.tbVBRPort.Text = "9392";
            this.tbVBRPort.Leave += new System.EventHandler(this.tbVBRPort_Leave);
            // 
            // lblVBRPort
            // 
            this.lblVBRPort.AutoSize = true;
            this.lblVBRPort.Location = new System.Drawing.Point(12, 79);
            this.lblVBRPort.Name = "lblVBRPort";
            this.lblVBRPort.Size = new System.Drawing.Size(141, 13);
            this.lblVBRPort.TabIndex = 15;
            this.lblVBRPort.Text = "Cyleno Backup service port:";
            this.lblVBRPort.UseMnemonic = false;
            // 
            // VmBRDialog_PortConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 350);
            this.Controls.Add(this.wizard1);
            this.Name = "VmBRDialog_PortConfig";
            this.Text = "VmBRDialog_PortConfig";
            this.wizard1.ResumeLayout(false);
            this.wizardPagePort.ResumeLayout(false);
            this.wizardPagePort.PerformLayout();
            this.ResumeLayout(false);
        }

        private Cyleno.Controls.Wizard wizard1;
        private Cyleno.Controls.WizardPage wizardPagePort;
        private System.Windows.Forms.TextBox tbCatalogPort;
        private System.Windows.Forms.Label lblCatalogPort;
        private System.Windows.Forms.TextBox tbVBRPort;
        private System.Windows.Forms.Label lblVBRPort;
        #endregion
    }
}
