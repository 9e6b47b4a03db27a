namespace VmBRSetup.Dialogs
{
    using System.Windows.Forms;

    public partial class VmBRDialog_ReadyToInstall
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
            this.wizardPageReadyToInstall = new Cyleno.Controls.WizardPage();
            this.lblModifyRepairCaption = new System.Windows.Forms.Label();
            this.lblFollowingConfig = new System.Windows.Forms.Label();
            this.dataGridViewSummary = new System.Windows.Forms.DataGridView();
            this.lblReadyToInstallInfo = new System.Windows.Forms.Label();
            this.wizard1.SuspendLayout();
            this.wizardPageReadyToInstall.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSummary)).BeginInit();
            this.SuspendLayout();
            //
            // wizard1
            //
            this.wizard1.Controls.Add(this.wizardPageReadyToInstall);
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(539, 350);
            this.wizard1.SizeWizard = new System.Drawing.Size(555, 388);
            this.wizard1.TabIndex = 0;
            this.wizard1.WizardPages.AddRange(new Cyleno.Controls.WizardPage[] {
            this.wizardPageReadyToInstall});
            //
            // wizardPageReadyToInstall
            //
            this.wizardPageReadyToInstall.Controls.Add(this.lblModifyRepairCaption);
            this.wizardPageReadyToInstall.Controls.Add(this.lblFollowingConfig);
            this.wizardPageReadyToInstall.Controls.Add(this.dataGridViewSummary);
            this.wizardPageReadyToInstall.Controls.Add(this.lblReadyToInstallInfo);
            this.wizardPageReadyToInstall.Description = "The wizard is ready to begin the installation.";
            this.wizardPageReadyToInstall.Location = new System.Drawing.Point(0, 0);
            this.wizardPageReadyToInstall.Name = "wizardPageReadyToInstall";
            this.wizardPageReadyToInstall.Size = new System.Drawing.Size(539, 302);
            this.wizardPageReadyToInstall.TabIndex = 11;
            this.wizardPageReadyToInstall.Title = "Ready to Install";
            //
            // lblModifyRepairCaption
            //
            this.lblModifyRepairCaption.AutoSize = true;
            this.lblModifyRepairCaption.Location = new System.Drawing.Point(12, 69);
            this.lblModifyRepairCaption.Name = "lblModifyRepairCaption";
            this.lblModifyRepairCaption.Size = new System.Drawing.Size(297, 13);
            this.lblModifyRepairCaption.TabIndex = 7;
            this.lblModifyRepairCaption.Text = "Click Install to begin Cyleno Backup & Replication installation.";
            this.lblModifyRepairCaption.UseMnemonic = false;
            this.lblModifyRepairCaption.Visible = false;
            //
            // lblFollowingConfig
            //
            this.lblFollowingConfig.AutoSize = true;
            this.lblFollowingConfig.Location = new System.Drawing.Point(11, 69);
            this.lblFollowingConfig.Name = "lblFollowingConfig";
            this.lblFollowingConfig.Size = new System.Drawing.Size(369, 13);
            this.lblFollowingConfig.TabIndex = 6;
            this.lblFollowingConfig.Text = "Cyleno Backup & Replication will be installed with the following configuration:";
            this.lblFollowingConfig.UseMnemonic = false;
            //
            // dataGridViewSummary
            //
            this.dataGridViewSummary.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewSummary.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewSummary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSummary.Location = new System.Drawing.Point(12, 94);
            this.dataGridViewSummary.Name = "dataGridViewSummary";
            this.dataGridViewSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewSummary.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSummary.Size = new System.Drawing.Size(513, 175);
            this.dataGridViewSummary.TabIndex = 5;
            this.dataGridViewSummary.TabStop = false;
            //
            // lblReadyToInstallInfo
            //
            this.lblReadyToInstallInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblReadyToInstallInfo.Location = new System.Drawing.Point(9, 285);
            this.lblReadyToInstallInfo.Name = "lblReadyToInstallInfo";
            this.lblReadyToInstallInfo.Size = new System.Drawing.Size(464, 17);
            this.lblReadyToInstallInfo.TabIndex = 4;
            this.lblReadyToInstallInfo.Text = "Click Install to begin the installation.";
            //
            // VmBRDialog_ReadyToInstall
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 350);
            this.Controls.Add(this.wizard1);
            this.Name = "VmBRDialog_ReadyToInstall";
            this.Text = "VmBRDialog_ReadyToInstall";
            this.wizard1.ResumeLayout(false);
            this.wizardPageReadyToInstall.ResumeLayout(false);
            this.wizardPageReadyToInstall.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSummary)).EndInit();
            this.ResumeLayout(false);}

        #endregion

        private VmSetupWizardTypes.Global.VmDialogEngineParameter m_dialogEngineParam;
        private Cyleno.Controls.Wizard wizard1;
        private Cyleno.Controls.WizardPage wizardPageReadyToInstall;
        private System.Windows.Forms.Label lblFollowingConfig;
        private System.Windows.Forms.DataGridView dataGridViewSummary;
        private System.Windows.Forms.Label lblReadyToInstallInfo;
        private System.Windows.Forms.Label lblModifyRepairCaption;
    }
}
