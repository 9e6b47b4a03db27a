namespace VmBRSetup.Dialogs
{
    using System.Windows.Forms;

    public partial class VmBRDialog_Welcome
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
            this.wizardPageWelcome = new Cyleno.Controls.WizardPage();
            this.WelcomeInfo = new System.Windows.Forms.Label();
            this.wizard1.SuspendLayout();
            this.wizardPageWelcome.SuspendLayout();
            this.SuspendLayout();
            //
            // wizard1
            //
            this.wizard1.Controls.Add(this.wizardPageWelcome);
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(539, 350);
            this.wizard1.SizeWizard = new System.Drawing.Size(555, 388);
            this.wizard1.TabIndex = 0;
            this.wizard1.WizardPages.AddRange(new Cyleno.Controls.WizardPage[] {
            this.wizardPageWelcome});
            //
            // wizardPageWelcome
            //
            this.wizardPageWelcome.Controls.Add(this.WelcomeInfo);
            this.wizardPageWelcome.Location = new System.Drawing.Point(0, 0);
            this.wizardPageWelcome.Name = "wizardPageWelcome";
            this.wizardPageWelcome.Size = new System.Drawing.Size(539, 302);
            this.wizardPageWelcome.Style = Cyleno.Controls.WizardPageStyle.Welcome;
            this.wizardPageWelcome.TabIndex = 11;
            this.wizardPageWelcome.Title = "Welcome to the Cyleno Backup & Replication Setup";
            //
            // WelcomeInfo
            //
            this.WelcomeInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.WelcomeInfo.BackColor = System.Drawing.SystemColors.Window;
            this.WelcomeInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.WelcomeInfo.Location = new System.Drawing.Point(174, 257);
            this.WelcomeInfo.Name = "WelcomeInfo";
            this.WelcomeInfo.Size = new System.Drawing.Size(353, 27);
            this.WelcomeInfo.TabIndex = 1;
            this.WelcomeInfo.Text = "This setup will guide you through the installation of Cyleno Backup && Replication" +
                    " on your computer. To continue, click Next.";
            //
            // VmBRDialog_Welcome
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 350);
            this.Controls.Add(this.wizard1);
            this.Name = "VmBRDialog_Welcome";
            this.Text = "VmBRDialog_Welcome";
            this.wizard1.ResumeLayout(false);
            this.wizardPageWelcome.ResumeLayout(false);
            this.ResumeLayout(false);}

        #endregion

        private Cyleno.Controls.Wizard wizard1;
        private Cyleno.Controls.WizardPage wizardPageWelcome;
        private System.Windows.Forms.Label WelcomeInfo;
    }
}
