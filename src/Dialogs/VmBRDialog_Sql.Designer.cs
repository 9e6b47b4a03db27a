using System;

namespace VmBRSetup.Dialogs
{
    using System.Windows.Forms;

    public partial class VmBRDialog_Sql
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose (bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizard1 = new Cyleno.Controls.Wizard();
            this.wizardPageSQL = new Cyleno.Controls.WizardPage();
            this.tbVBRDbName = new System.Windows.Forms.TextBox();
            this.lblVBRDbName = new System.Windows.Forms.Label();
            this.btSQLBrowse = new System.Windows.Forms.Button();
            this.cmbSQLInstance = new System.Windows.Forms.ComboBox();
            this.lblSqlInstance = new System.Windows.Forms.Label();
            this.rbSQLUseExisting = new System.Windows.Forms.RadioButton();
            this.rbSQLInstallNew = new System.Windows.Forms.RadioButton();
            this.wizard1.SuspendLayout();
            this.wizardPageSQL.SuspendLayout();
            this.SuspendLayout();
            //
            // wizard1
            //
            this.wizard1.Controls.Add(this.wizardPageSQL);
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(539, 350);
            this.wizard1.SizeWizard = new System.Drawing.Size(555, 388);
            this.wizard1.TabIndex = 0;
            this.wizard1.WizardPages.AddRange(new Cyleno.Controls.WizardPage[] {
            this.wizardPageSQL});
            //
            // wizardPageSQL
            //
            this.wizardPageSQL.Controls.Add(this.tbVBRDbName);
            this.wizardPageSQL.Controls.Add(this.lblVBRDbName);
            this.wizardPageSQL.Controls.Add(this.btSQLBrowse);
            this.wizardPageSQL.Controls.Add(this.cmbSQLInstance);
            this.wizardPageSQL.Controls.Add(this.lblSqlInstance);
            this.wizardPageSQL.Controls.Add(this.rbSQLUseExisting);
            this.wizardPageSQL.Controls.Add(this.rbSQLInstallNew);
            this.wizardPageSQL.Description = "Choose SQL Server instance to create Cyleno Backup & Replication database on.";
            this.wizardPageSQL.Location = new System.Drawing.Point(0, 0);
            this.wizardPageSQL.Name = "wizardPageSQL";
            this.wizardPageSQL.Size = new System.Drawing.Size(539, 302);
            this.wizardPageSQL.TabIndex = 11;
            this.wizardPageSQL.Title = "SQL Server Instance";
            //
            // tbVBRDbName
            //
            this.tbVBRDbName.Location = new System.Drawing.Point(31, 184);
            this.tbVBRDbName.Name = "tbVBRDbName";
            this.tbVBRDbName.Size = new System.Drawing.Size(392, 20);
            this.tbVBRDbName.TabIndex = 6;
            this.tbVBRDbName.Text = "CylenoBackup";
            //
            // lblVBRDbName
            //
            this.lblVBRDbName.AutoSize = true;
            this.lblVBRDbName.Location = new System.Drawing.Point(28, 166);
            this.lblVBRDbName.Name = "lblVBRDbName";
            this.lblVBRDbName.Size = new System.Drawing.Size(339, 13);
            this.lblVBRDbName.TabIndex = 5;
            this.lblVBRDbName.Text = "Specify Cyleno Backup & Replication database or use the default one:";
            this.lblVBRDbName.UseMnemonic = false;
            //
            // btSQLBrowse
            //
            this.btSQLBrowse.Location = new System.Drawing.Point(429, 137);
            this.btSQLBrowse.Name = "btSQLBrowse";
            this.btSQLBrowse.Size = new System.Drawing.Size(75, 23);
            this.btSQLBrowse.TabIndex = 4;
            this.btSQLBrowse.Text = "B&rowse...";
            this.btSQLBrowse.UseVisualStyleBackColor = true;
            this.btSQLBrowse.Click += new System.EventHandler(this.btSQLBrowse_Click);
            //
            // cmbSQLInstance
            //
            this.cmbSQLInstance.FormattingEnabled = true;
            this.cmbSQLInstance.Location = new System.Drawing.Point(31, 138);
            this.cmbSQLInstance.Name = "cmbSQLInstance";
            this.cmbSQLInstance.Size = new System.Drawing.Size(392, 21);
            this.cmbSQLInstance.TabIndex = 3;
            this.cmbSQLInstance.Text = "(local)\\CylenoSQL2008R2";
            //
            // lblSqlInstance
            //
            this.lblSqlInstance.AutoSize = true;
            this.lblSqlInstance.Location = new System.Drawing.Point(28, 120);
            this.lblSqlInstance.Name = "lblSqlInstance";
            this.lblSqlInstance.Size = new System.Drawing.Size(256, 13);
            this.lblSqlInstance.TabIndex = 2;
            this.lblSqlInstance.Text = "SQL server and instance (HOSTNAME\\INSTANCE):";
            //
            // rbSQLUseExisting
            //
            this.rbSQLUseExisting.AutoSize = true;
            this.rbSQLUseExisting.Location = new System.Drawing.Point(12, 96);
            this.rbSQLUseExisting.Name = "rbSQLUseExisting";
            this.rbSQLUseExisting.Size = new System.Drawing.Size(195, 17);
            this.rbSQLUseExisting.TabIndex = 1;
            this.rbSQLUseExisting.TabStop = true;
            this.rbSQLUseExisting.Text = "&Use existing instance of SQL Server";
            this.rbSQLUseExisting.UseVisualStyleBackColor = true;
            this.rbSQLUseExisting.CheckedChanged += new System.EventHandler(this.rbSQLUseExisting_CheckedChanged);
            //
            // rbSQLInstallNew
            //
            this.rbSQLInstallNew.AutoSize = true;
            this.rbSQLInstallNew.Checked = true;
            this.rbSQLInstallNew.Location = new System.Drawing.Point(12, 73);
            this.rbSQLInstallNew.Name = "rbSQLInstallNew";
            this.rbSQLInstallNew.Size = new System.Drawing.Size(340, 17);
            this.rbSQLInstallNew.TabIndex = 0;
            this.rbSQLInstallNew.TabStop = true;
            this.rbSQLInstallNew.Text = "In&stall new instance of SQL Server (localhost\\VEEAMSQL2008R2)";
            this.rbSQLInstallNew.UseVisualStyleBackColor = true;
            this.rbSQLInstallNew.CheckedChanged += new System.EventHandler(this.rbSQLInstallNew_CheckedChanged);
            //
            // VmBRDialog_Sql
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 350);
            this.Controls.Add(this.wizard1);
            this.Name = "VmBRDialog_Sql";
            this.Text = "VmBRDialog_Sql";
            this.wizard1.ResumeLayout(false);
            this.wizardPageSQL.ResumeLayout(false);
            this.wizardPageSQL.PerformLayout();
            this.ResumeLayout(false);

        }
     #endregion

        private VmSetupWizardTypes.Global.VmDialogEngineParameter m_dialogEngineParam;
        private VmBRDialogEngine m_vbrDialogEngine;
        private bool m_bUpgradeInitialization;

        private Cyleno.Controls.Wizard wizard1;
        private Cyleno.Controls.WizardPage wizardPageSQL;
        private System.Windows.Forms.TextBox tbVBRDbName;
        private System.Windows.Forms.Label lblVBRDbName;
        private System.Windows.Forms.Button btSQLBrowse;
        private System.Windows.Forms.ComboBox cmbSQLInstance;
        private System.Windows.Forms.Label lblSqlInstance;
        private System.Windows.Forms.RadioButton rbSQLUseExisting;
        private System.Windows.Forms.RadioButton rbSQLInstallNew;
   }
}
