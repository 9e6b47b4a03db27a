namespace VmBRSetup.Dialogs
{
    partial class VmBRDialog_LicPath
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizard1 = new Cyleno.Controls.Wizard();
            this.wizardPage = new Cyleno.Controls.WizardPage();
            this.lblLicFound = new System.Windows.Forms.Label();
            this.lblFreeModeInfo = new System.Windows.Forms.Label();
            this.tbLicFilePath = new System.Windows.Forms.TextBox();
            this.btnLicFileBrowse = new System.Windows.Forms.Button();
            this.lblLicFile = new System.Windows.Forms.Label();
            this.wizard1.SuspendLayout();
            this.wizardPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.Controls.Add(this.wizardPage);
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(539, 370);
            this.wizard1.SizeWizard = new System.Drawing.Size(555, 408);
            this.wizard1.TabIndex = 0;
            this.wizard1.WizardPages.AddRange(new Cyleno.Controls.WizardPage[] {
            this.wizardPage});
            // 
            // wizardPage
            // 
            this.wizardPage.Controls.Add(this.lblLicFound);
            this.wizardPage.Controls.Add(this.lblFreeModeInfo);
            this.wizardPage.Controls.Add(this.tbLicFilePath);
            this.wizardPage.Controls.Add(this.btnLicFileBrowse);
            this.wizardPage.Controls.Add(this.lblLicFile);
            this.wizardPage.Description = "Provide license file for Cyleno Backup & Replication.";
            this.wizardPage.Location = new System.Drawing.Point(0, 0);
            this.wizardPage.Name = "wizardPage";
            this.wizardPage.Size = new System.Drawing.Size(539, 322);
            this.wizardPage.TabIndex = 11;
            this.wizardPage.Title = "Provide License";
            // 
            // lblLicFound
            // 
            this.lblLicFound.AutoSize = true;
            this.lblLicFound.Location = new System.Drawing.Point(12, 135);
            this.lblLicFound.Name = "lblLicFound";
            this.lblLicFound.Size = new System.Drawing.Size(243, 13);
            this.lblLicFound.TabIndex = 7;
            this.lblLicFound.Text = "A valid license is already installed on this machine.";
            this.lblLicFound.Visible = false;
            // 
            // lblFreeModeInfo
            // 
            this.lblFreeModeInfo.AutoSize = true;
            this.lblFreeModeInfo.Location = new System.Drawing.Point(12, 288);
            this.lblFreeModeInfo.Name = "lblFreeModeInfo";
            this.lblFreeModeInfo.Size = new System.Drawing.Size(445, 13);
            this.lblFreeModeInfo.TabIndex = 6;
            this.lblFreeModeInfo.Text = "If you don’t have a license file, just click Next (the software will operate in Free Edition mode).";
            // 
            // tbLicFilePath
            // 
            this.tbLicFilePath.Enabled = false;
            this.tbLicFilePath.Location = new System.Drawing.Point(15, 103);
            this.tbLicFilePath.Name = "tbLicFilePath";
            this.tbLicFilePath.Size = new System.Drawing.Size(389, 20);
            this.tbLicFilePath.TabIndex = 5;
            // 
            // btnLicFileBrowse
            // 
            this.btnLicFileBrowse.Location = new System.Drawing.Point(410, 102);
            this.btnLicFileBrowse.Name = "btnLicFileBrowse";
            this.btnLicFileBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnLicFileBrowse.TabIndex = 4;
            this.btnLicFileBrowse.Text = "B&rowse...";
            this.btnLicFileBrowse.UseVisualStyleBackColor = true;
            this.btnLicFileBrowse.Click += new System.EventHandler(this.btnLicFileBrowse_Click);
            // 
            // lblLicFile
            // 
            this.lblLicFile.AutoSize = true;
            this.lblLicFile.Location = new System.Drawing.Point(12, 78);
            this.lblLicFile.Name = "lblLicFile";
            this.lblLicFile.Size = new System.Drawing.Size(219, 13);
            this.lblLicFile.TabIndex = 3;
            this.lblLicFile.Text = "License file for Cyleno Backup & Replication:";
            this.lblLicFile.UseMnemonic = false;
            // 
            // VmBRDialog_LicPath
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 370);
            this.Controls.Add(this.wizard1);
            this.Name = "VmBRDialog_LicPath";
            this.Text = "VmBRDialog_LicPath";
            this.wizard1.ResumeLayout(false);
            this.wizardPage.ResumeLayout(false);
            this.wizardPage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Cyleno.Controls.Wizard wizard1;
        private Cyleno.Controls.WizardPage wizardPage;
        private System.Windows.Forms.TextBox tbLicFilePath;
        private System.Windows.Forms.Button btnLicFileBrowse;
        private System.Windows.Forms.Label lblLicFile;
        private System.Windows.Forms.Label lblFreeModeInfo;
        private System.Windows.Forms.Label lblLicFound;
    }
}
