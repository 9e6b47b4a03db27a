namespace VmBRSetup.Dialogs {
    partial class VmBRDialog_DirInfo {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.wizard1 = new Cyleno.Controls.Wizard();
            this.wizardPageDirInfo = new Cyleno.Controls.WizardPage();
            this.groupBoxCatalog = new System.Windows.Forms.GroupBox();
            this.pbCatalog = new System.Windows.Forms.PictureBox();
            this.btnCatalogChange = new System.Windows.Forms.Button();
            this.lblCatalogFolder = new System.Windows.Forms.Label();
            this.lblCatalogFolderDescr = new System.Windows.Forms.Label();
            this.groupBoxNFS = new System.Windows.Forms.GroupBox();
            this.pbNFS = new System.Windows.Forms.PictureBox();
            this.btnNFSChange = new System.Windows.Forms.Button();
            this.lblNFSRootFolder = new System.Windows.Forms.Label();
            this.lblNFSRootFolderDescr = new System.Windows.Forms.Label();
            this.lblNfsFooter = new System.Windows.Forms.Label();
            this.wizard1.SuspendLayout();
            this.wizardPageDirInfo.SuspendLayout();
            this.groupBoxCatalog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCatalog)).BeginInit();
            this.groupBoxNFS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbNFS)).BeginInit();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.Controls.Add(this.wizardPageDirInfo);
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(539, 350);
            this.wizard1.SizeWizard = new System.Drawing.Size(555, 388);
            this.wizard1.TabIndex = 0;
            this.wizard1.WizardPages.AddRange(new Cyleno.Controls.WizardPage[] {
            this.wizardPageDirInfo});
            // 
            // wizardPageDirInfo
            // 
            this.wizardPageDirInfo.Controls.Add(this.groupBoxCatalog);
            this.wizardPageDirInfo.Controls.Add(this.groupBoxNFS);
            this.wizardPageDirInfo.Description = "Specify root folders for guest file system catalog (persistent data) and vPower NFS (non-persistent data). Using designated volume is highly recommended.";
            this.wizardPageDirInfo.Location = new System.Drawing.Point(0, 0);
            this.wizardPageDirInfo.Name = "wizardPageDirInfo";
            this.wizardPageDirInfo.Size = new System.Drawing.Size(539, 302);
            this.wizardPageDirInfo.TabIndex = 11;
            this.wizardPageDirInfo.Title = "Directory Сonfiguration";
            // 
            // groupBoxCatalog
            // 
            this.groupBoxCatalog.Controls.Add(this.pbCatalog);
            this.groupBoxCatalog.Controls.Add(this.btnCatalogChange);
            this.groupBoxCatalog.Controls.Add(this.lblCatalogFolder);
            this.groupBoxCatalog.Controls.Add(this.lblCatalogFolderDescr);
            this.groupBoxCatalog.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxCatalog.Location = new System.Drawing.Point(8, 207);
            this.groupBoxCatalog.Name = "groupBoxCatalog";
            this.groupBoxCatalog.Size = new System.Drawing.Size(525, 88);
            this.groupBoxCatalog.TabIndex = 3;
            this.groupBoxCatalog.TabStop = false;
            this.groupBoxCatalog.Text = "Guest file system catalog";
            // 
            // pbCatalog
            // 
            this.pbCatalog.Location = new System.Drawing.Point(18, 34);
            this.pbCatalog.Name = "pbCatalog";
            this.pbCatalog.Size = new System.Drawing.Size(32, 32);
            this.pbCatalog.TabIndex = 6;
            this.pbCatalog.TabStop = false;
            // 
            // btnCatalogChange
            // 
            this.btnCatalogChange.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnCatalogChange.Location = new System.Drawing.Point(416, 48);
            this.btnCatalogChange.Name = "btnCatalogChange";
            this.btnCatalogChange.Size = new System.Drawing.Size(75, 23);
            this.btnCatalogChange.TabIndex = 5;
            this.btnCatalogChange.Text = "Br&owse...";
            this.btnCatalogChange.UseVisualStyleBackColor = true;
            this.btnCatalogChange.Click += new System.EventHandler(this.btnCatalogChange_Click);
            // 
            // lblCatalogFolder
            // 
            this.lblCatalogFolder.AutoSize = true;
            this.lblCatalogFolder.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblCatalogFolder.Location = new System.Drawing.Point(53, 53);
            this.lblCatalogFolder.Name = "lblCatalogFolder";
            this.lblCatalogFolder.Size = new System.Drawing.Size(82, 13);
            this.lblCatalogFolder.TabIndex = 4;
            this.lblCatalogFolder.Text = "C:\\VBRCatalog\\";
            // 
            // lblCatalogFolderDescr
            // 
            this.lblCatalogFolderDescr.AutoSize = true;
            this.lblCatalogFolderDescr.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblCatalogFolderDescr.Location = new System.Drawing.Point(53, 34);
            this.lblCatalogFolderDescr.Name = "lblCatalogFolderDescr";
            this.lblCatalogFolderDescr.Size = new System.Drawing.Size(65, 13);
            this.lblCatalogFolderDescr.TabIndex = 3;
            this.lblCatalogFolderDescr.Text = "Root folder:";
            // 
            // groupBoxNFS
            // 
            this.groupBoxNFS.Controls.Add(this.pbNFS);
            this.groupBoxNFS.Controls.Add(this.btnNFSChange);
            this.groupBoxNFS.Controls.Add(this.lblNFSRootFolder);
            this.groupBoxNFS.Controls.Add(this.lblNFSRootFolderDescr);
            this.groupBoxNFS.Controls.Add(this.lblNfsFooter);
            this.groupBoxNFS.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxNFS.Location = new System.Drawing.Point(8, 69);
            this.groupBoxNFS.Name = "groupBoxNFS";
            this.groupBoxNFS.Size = new System.Drawing.Size(525, 111);
            this.groupBoxNFS.TabIndex = 2;
            this.groupBoxNFS.TabStop = false;
            this.groupBoxNFS.Text = "vPower NFS";
            // 
            // pbNFS
            // 
            this.pbNFS.Location = new System.Drawing.Point(15, 28);
            this.pbNFS.Name = "pbNFS";
            this.pbNFS.Size = new System.Drawing.Size(32, 32);
            this.pbNFS.TabIndex = 7;
            this.pbNFS.TabStop = false;
            // 
            // btnNFSChange
            // 
            this.btnNFSChange.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnNFSChange.Location = new System.Drawing.Point(416, 42);
            this.btnNFSChange.Name = "btnNFSChange";
            this.btnNFSChange.Size = new System.Drawing.Size(75, 23);
            this.btnNFSChange.TabIndex = 3;
            this.btnNFSChange.Text = "B&rowse...";
            this.btnNFSChange.UseVisualStyleBackColor = true;
            this.btnNFSChange.Click += new System.EventHandler(this.btnNFSChange_Click);
            // 
            // lblNFSRootFolder
            // 
            this.lblNFSRootFolder.AutoSize = true;
            this.lblNFSRootFolder.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblNFSRootFolder.Location = new System.Drawing.Point(53, 47);
            this.lblNFSRootFolder.Name = "lblNFSRootFolder";
            this.lblNFSRootFolder.Size = new System.Drawing.Size(231, 13);
            this.lblNFSRootFolder.TabIndex = 2;
            this.lblNFSRootFolder.Text = "C:\\ProgramData\\Cyleno\\Backup\\NfsDatastore\\";
            // 
            // lblNFSRootFolderDescr
            // 
            this.lblNFSRootFolderDescr.AutoSize = true;
            this.lblNFSRootFolderDescr.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblNFSRootFolderDescr.Location = new System.Drawing.Point(53, 28);
            this.lblNFSRootFolderDescr.Name = "lblNFSRootFolderDescr";
            this.lblNFSRootFolderDescr.Size = new System.Drawing.Size(65, 13);
            this.lblNFSRootFolderDescr.TabIndex = 1;
            this.lblNFSRootFolderDescr.Text = "Root folder:";
            // 
            // lblNfsFooter
            // 
            this.lblNfsFooter.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblNfsFooter.Location = new System.Drawing.Point(12, 72);
            this.lblNfsFooter.Name = "lblNfsFooter";
            this.lblNfsFooter.Size = new System.Drawing.Size(505, 33);
            this.lblNfsFooter.TabIndex = 0;
            this.lblNfsFooter.Text = "Instant VM Recovery write cache will be stored in this folder. Make sure the selected volume has at least 10GB of free disk space available to prevent recovered VMs from stopping.";
            // 
            // VmBRDialog_DirInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 350);
            this.Controls.Add(this.wizard1);
            this.Name = "VmBRDialog_DirInfo";
            this.Text = "VmBRDialog_DirInfo";
            this.wizard1.ResumeLayout(false);
            this.wizardPageDirInfo.ResumeLayout(false);
            this.groupBoxCatalog.ResumeLayout(false);
            this.groupBoxCatalog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCatalog)).EndInit();
            this.groupBoxNFS.ResumeLayout(false);
            this.groupBoxNFS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbNFS)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Cyleno.Controls.Wizard wizard1;
        private Cyleno.Controls.WizardPage wizardPageDirInfo;
        private System.Windows.Forms.GroupBox groupBoxCatalog;
        private System.Windows.Forms.PictureBox pbCatalog;
        private System.Windows.Forms.Button btnCatalogChange;
        private System.Windows.Forms.Label lblCatalogFolder;
        private System.Windows.Forms.Label lblCatalogFolderDescr;
        private System.Windows.Forms.GroupBox groupBoxNFS;
        private System.Windows.Forms.PictureBox pbNFS;
        private System.Windows.Forms.Button btnNFSChange;
        private System.Windows.Forms.Label lblNFSRootFolder;
        private System.Windows.Forms.Label lblNFSRootFolderDescr;
        private System.Windows.Forms.Label lblNfsFooter;
    }
}
