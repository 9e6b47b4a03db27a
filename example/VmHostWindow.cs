// The start's setup window: it does the setup host's part for VmBRDialogEngine (README.md).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Cyleno.Controls;
using Microsoft.Win32;
using VmManagedSetupLib;
using VmSetupWizardTypes.Global;
using VmSetupWizardTypes.Interfaces;
using VmSetupWizardUtil;

namespace VmBRSetupHost
{
    /// <summary>
    /// The setup window: shows the engine's pages in order with Back, Next and Cancel, takes the
    /// pages' calls as the wizard controller and the custom dialog executor, and installs when
    /// Next reads Install.
    /// </summary>
    public class VmHostWindow : Form, IWizardController, ICustomDialogExecutor
    {
        public const string ProductKey = @"SOFTWARE\Cyleno\Cyleno Backup and Replication";

        // The values each product's pages store, printed on install; passwords are left out.
        private static readonly string[][] s_arrProductProperties =
        {
            new string[] { "CatalogServiceUser", "CatalogServicePort", "CatalogPath" },
            new string[] { "VbrLicFile", "VbrServiceUser", "VbrSqlSrv", "VbrSqlDB", "VbrServicePort", "VbrNfsDatastore" }
        };

        private IDialogEngine m_dialogEngine;
        private VmHostSetupConfiguration m_setupConfiguration;
        private VmHostSettings m_settings;
        private VmHostPackageHandles m_packageHandles = new VmHostPackageHandles();
        private List<ICustomDialog> m_lstPages = new List<ICustomDialog>();
        private int m_nCurrentPage = -1;
        private bool m_bNextInstalls;

        private Wizard wizard;
        private Button btnBack;
        private Button btnNext;
        private Button btnCancel;

        public VmHostWindow(IDialogEngine dialogEngine, VmHostSetupConfiguration setupConfiguration, VmHostSettings settings)
        {
            // Must run first, because the lines below set the wizard control's images and read the
            // buttons that this call creates.
            InitializeComponent();
            m_dialogEngine = dialogEngine;
            m_setupConfiguration = setupConfiguration;
            m_settings = settings;
            // The install folder is the Program Files folder joined with the engine's default
            // path. It is stored before Initialize hands this settings object to the engine, so
            // the value is already there on the engine's first read.
            m_settings.Add("rootdir", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), dialogEngine.GetDefaultPath()));

            VmDialogEngineParameter dialogEngineParam = new VmDialogEngineParameter();
            dialogEngineParam.PackageHandleProvider = m_packageHandles;
            dialogEngineParam.SetupConfiguration = setupConfiguration;
            dialogEngineParam.SettingsHandler = settings;
            dialogEngineParam.CustomDialogExecutor = this;
            dialogEngineParam.WizardController = this;
            // The 2 is the product count. It matches the two entries in s_arrProductProperties and
            // the two selection flags of the setup configuration.
            dialogEngine.Initialize(dialogEngineParam, 2);

            Text = dialogEngine.GetUninstallKeyName() + " Setup";
            Icon = new Icon(Path.Combine(GeneralUtilProvider.AssemblyPath, dialogEngine.GetWizardIcon()));
            wizard.SideImage = Image.FromFile(Path.Combine(GeneralUtilProvider.AssemblyPath, dialogEngine.GetWelcomeImage()));
            wizard.TopImage = Image.FromFile(Path.Combine(GeneralUtilProvider.AssemblyPath, dialogEngine.GetTopImage()));
            // Only custom dialogs are kept. An index into m_lstPages is therefore a position among
            // the custom pages, not the engine's slot index.
            foreach (VmWizardPageInfo pageInfo in dialogEngine.GetWizardPagesList())
            {
                // The predefined dialogs are the host's own pages and are not rebuilt here.
                if (pageInfo.CustomDialog != null)
                {
                    m_lstPages.Add(pageInfo.CustomDialog);
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Starts at the first enabled page. FindEnabledPage gives -1 when no page is enabled.
            ShowPage(FindEnabledPage(0, 1));
        }

        /// <summary>
        /// Walks from nFrom by nStep (1 forward, -1 back) and returns the first index whose page
        /// says it is enabled, or -1 once it runs past either end. Example with four pages where
        /// page 2 is disabled: from 3 back gives 3; from 2 back skips 2 and gives 1; from 4 forward
        /// gives -1 at once.
        /// </summary>
        private int FindEnabledPage(int nFrom, int nStep)
        {
            for (int i = nFrom; i >= 0 && i < m_lstPages.Count; i += nStep)
            {
                if (m_lstPages[i].IsDialogEnabled())
                {
                    return i;
                }
            }
            return -1;
        }

        private void ShowPage(int nPage)
        {
            // The current index is set before anything else, so the button handlers and the page's
            // own calls during DialogAction see the new page.
            m_nCurrentPage = nPage;
            WizardPage wizardPage = m_lstPages[nPage].GetWizardPage();
            wizardPage.Dock = DockStyle.Fill;
            wizard.Controls.Clear();
            wizard.Controls.Add(wizardPage);

            // The Install flag and the button text and state are reset before DialogAction runs. A
            // page that calls SetNextButtonToInstall or SetNextButtonState during DialogAction
            // therefore overrides these defaults rather than being overwritten.
            m_bNextInstalls = false;
            // Reads Finish when no later page is enabled.
            btnNext.Text = FindEnabledPage(nPage + 1, 1) < 0 ? "&Finish" : "&Next >";
            btnNext.Enabled = true;
            // Back is enabled only when an earlier enabled page exists, because btnBack_Click
            // shows whatever FindEnabledPage returns.
            btnBack.Enabled = FindEnabledPage(nPage - 1, -1) >= 0;
            m_lstPages[nPage].DialogAction();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // The page's own validation gates Next. On false the wizard stays on the current page.
            if (!m_lstPages[m_nCurrentPage].IsDialogPropertiesValid())
            {
                return;
            }
            // After installing, the wizard still moves on to the next enabled page, or closes when
            // there is none.
            if (m_bNextInstalls)
            {
                Install();
            }
            int nNextPage = FindEnabledPage(m_nCurrentPage + 1, 1);
            if (nNextPage < 0)
            {
                Close();
            }
            else
            {
                ShowPage(nNextPage);
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            ShowPage(FindEnabledPage(m_nCurrentPage - 1, -1));
        }

        /// <summary>
        /// Prints what the pages stored for the selected products and records the database as an
        /// installed product would, so that the next run is an upgrade.
        /// </summary>
        private void Install()
        {
            bool bResult = true;
            try
            {
                // Products are visited by index, 0 then 1, the same indexes the configuration's
                // flags use.
                for (int nProduct = 0; nProduct < s_arrProductProperties.Length; nProduct++)
                {
                    if (!m_setupConfiguration[nProduct])
                    {
                        continue;
                    }
                    // A session is opened only to read the product name for the heading. It is
                    // disposed right away, which removes it from the open sessions.
                    using (VmMsiInstall msiInstall = m_packageHandles.GetInstallHandle(nProduct))
                    {
                        Console.WriteLine(msiInstall.GetProperty("ProductName") + ":");
                    }
                    foreach (string strProperty in s_arrProductProperties[nProduct])
                    {
                        // Each value is read from the engine by alias and printed as "  alias =
                        // value".
                        Console.WriteLine("  {0} = {1}", strProperty, m_dialogEngine.GetPropertyValue(strProperty));
                    }
                }
                // A missing setting converts to an empty string and skips this block.
                if (Convert.ToString(m_settings.Get("Sql2008")) == "true")
                {
                    // The parameters are the instance, the service account and its password,
                    // which is not printed.
                    List<object> lstPrereq = m_dialogEngine.GetInstallStagePrereqParameter("Sql2008");
                    Console.WriteLine("SQL Server prerequisite: instance {0}, service account {1}", lstPrereq[0], lstPrereq[1]);
                }

                // The server text is split at its first backslash. For example, "SRV\SQLEXPRESS"
                // stores "SRV" and "SQLEXPRESS", while "SRV" stores "SRV" and an empty instance
                // name.
                string strSqlServer = m_dialogEngine.GetPropertyValue("VbrSqlSrv");
                int nSeparator = strSqlServer.IndexOf('\\');
                // CreateSubKey opens the key or creates it. Once it exists, the next run's
                // VmHostSetupConfiguration constructor sets Upgrade.
                using (RegistryKey regkeyProduct = Registry.LocalMachine.CreateSubKey(ProductKey))
                {
                    regkeyProduct.SetValue("SqlServerName", nSeparator < 0 ? strSqlServer : strSqlServer.Substring(0, nSeparator));
                    regkeyProduct.SetValue("SqlInstanceName", nSeparator < 0 ? string.Empty : strSqlServer.Substring(nSeparator + 1));
                    regkeyProduct.SetValue("SqlDatabaseName", m_dialogEngine.GetPropertyValue("VbrSqlDB"));
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the install at that step. Output already printed and values
                // already written stay as they are.
                Console.Error.WriteLine("Setup failed: " + ex.Message);
                bResult = false;
            }
            // The outcome is stored under SetupResult in the settings object the engine was given,
            // true unless an exception was caught.
            m_settings.Add("SetupResult", bResult);
        }

        #region IWizardController Members

        public void SetNextButtonState(bool bEnabled)
        {
            btnNext.Enabled = bEnabled;
        }

        public void SetBackButtonState(bool bEnabled)
        {
            btnBack.Enabled = bEnabled;
        }

        /// <summary>
        /// Only the Next button changes; the flag makes btnNext_Click install. ShowPage clears the
        /// flag on the next page change.
        /// </summary>
        public void SetNextButtonToInstall()
        {
            btnNext.Text = "&Install";
            m_bNextInstalls = true;
        }

        public IWin32Window MainFormHandle
        {
            // The window itself serves as the owner handle.
            get { return this; }
        }

        #endregion

        #region ICustomDialogExecutor Members

        /// <summary>
        /// Checks, for each selected product, the package dialog that the engine names for this
        /// page.
        /// </summary>
        public bool ExecuteCheckCustomDialog(WizardPage wizardPage)
        {
            // Every package dialog is checked whose custom dialog's page is this exact page object
            // and whose product is selected. The first failure returns false; a page that no
            // dialog names returns true.
            foreach (VmDialog dialog in m_dialogEngine.GetDialogList())
            {
                if (dialog.CustomDialog.GetWizardPage() == wizardPage &&
                    m_setupConfiguration[dialog.ProductIndex] &&
                    !CheckPackageDialog(dialog))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The one rule that can be applied here is the license's: an empty path installs the
        /// free edition, and no license file can be verified.
        /// </summary>
        private bool CheckPackageDialog(VmDialog dialog)
        {
            // The license path is read for every dialog, but it only decides the result when the
            // dialog is VBR_License.
            string strLicenseFile = m_dialogEngine.GetPropertyValue("VbrLicFile");
            if (dialog.Name == "VBR_License" && strLicenseFile.Length > 0)
            {
                MessageBox.Show(this, string.Format("The license file '{0}' cannot be verified by this setup. Leave the path empty to install the Free Edition.", strLicenseFile),
                                Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        public void DoActionWithUIHandling(VmMsiInstall msiInstall, string strAction)
        {
            // Failures come back through LastError rather than as a return value. Any text there
            // is shown in a message box owned by this window.
            msiInstall.DoAction(strAction);
            if (msiInstall.LastError.Length > 0)
            {
                MessageBox.Show(this, msiInstall.LastError, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// The wizard control fills the top 539 by 322 pixels, with the three buttons in a row
        /// below it. Cancel closes the form without installing.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizard = new Cyleno.Controls.Wizard();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // wizard
            //
            this.wizard.Location = new System.Drawing.Point(0, 0);
            this.wizard.Name = "wizard";
            this.wizard.Size = new System.Drawing.Size(539, 322);
            //
            // btnBack
            //
            this.btnBack.Location = new System.Drawing.Point(290, 335);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.Text = "< &Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            //
            // btnNext
            //
            this.btnNext.Location = new System.Drawing.Point(371, 335);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.Text = "&Next >";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(452, 335);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += delegate { Close(); };
            //
            // VmHostWindow
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 370);
            this.Controls.Add(this.wizard);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "VmHostWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
