/*
 * Tests each custom page of the wizard on its own. The driver jumps to a page, the test sets its
 * controls and presses Next or Back, and then it checks the page it lands on, the messages
 * recorded and the values stored through VmPropertyHandler or the driver's settings. Tests that
 * need a particular machine state write it to the registry first and take it out again in a
 * finally block through InstallTests.RemoveKey. Accounts come from this machine's user list and
 * SQL instances from the registry's InstalledInstances value, so expected values are built from
 * the machine name and the current user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.Win32;
using VmBRSetup.Dialogs;
using VmBRSetupHost;
using VmSetupWizardDialogEngineLib;
using VmSetupWizardTypes.Interfaces;
using Xunit;

namespace VmBRSetup.Tests
{
    public class PageTests
    {
        /// <summary>
        /// The key under which the registry lists installed SQL Server instances; the listing test
        /// writes its value here.
        /// </summary>
        private const string SqlServerKey = @"SOFTWARE\Microsoft\Microsoft SQL Server";

        private static readonly string s_strAccount = Environment.MachineName + @"\" + Environment.UserName;
        /// <summary>
        /// The instance name the setup itself would install, read from a fresh engine's SQL 2008
        /// prerequisite parameters.
        /// </summary>
        private static readonly string s_strOwnInstance = (string)new VmBRDialogEngine().GetInstallStagePrereqParameter("Sql2008")[0];

        #region License

        /// <summary>
        /// Without a license the page shows the free-mode note and not the license-found label, and
        /// a license path is optional.
        /// </summary>
        [Fact]
        public void LicenseShowsFreeNotePassesEmptyPathAndRefusesAFile()
        {
            using (SetupDriver driver = new SetupDriver())
            {
                driver.GoTo("wizardPage");
                Assert.True(driver.Find<Label>("lblFreeModeInfo").Visible);
                Assert.False(driver.Find<Label>("lblLicFound").Visible);

                // This path yields no license, so Next stays on the page, names the path in its
                // single message and clears the box.
                driver.Find<TextBox>("tbLicFilePath").Text = "/tmp/server.lic";
                driver.Next();
                Assert.Equal("wizardPage", driver.PageName);
                Assert.Contains("/tmp/server.lic", driver.Messages.Single());
                Assert.Equal(string.Empty, driver.Find<TextBox>("tbLicFilePath").Text);

                // An empty box passes: the page moves on and stores an empty license property.
                driver.Next();
                Assert.Equal("wizardPageCredUI", driver.PageName);
                Assert.Equal(string.Empty, VmPropertyHandler.Get("VbrLicFile"));
            }
        }

        /// <summary>
        /// In either mode the welcome page's Next goes straight to the credential page, so the
        /// license page is never shown.
        /// </summary>
        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void LicenseIsSkippedOnModifyAndRepair(bool bModify, bool bRepair)
        {
            using (SetupDriver driver = new SetupDriver(bModify: bModify, bRepair: bRepair))
            {
                driver.Next();
                Assert.Equal("wizardPageCredUI", driver.PageName);
            }
        }

        #endregion

        #region Credential

        /// <summary>
        /// The items are qualified names from this machine's account list; the test expects a
        /// daemon account to be in that list.
        /// </summary>
        [Fact]
        public void CredentialListsAccountsWithTheCurrentOneAndNextFollowsTheName()
        {
            using (SetupDriver driver = new SetupDriver())
            {
                driver.GoTo("wizardPageCredUI");
                ComboBox cmbUser = driver.Find<ComboBox>("cmbServiceUsername");
                Assert.Contains(s_strAccount, cmbUser.Items.Cast<string>());
                Assert.Contains(Environment.MachineName + @"\daemon", cmbUser.Items.Cast<string>());
                Assert.Equal(s_strAccount, cmbUser.Text);

                // Next is enabled exactly while the user box holds any text. One character is
                // enough, because the name is checked only when Next is pressed, as the
                // unknown-account test shows.
                Button btnNext = driver.Find<Button>("btnNext");
                cmbUser.Text = string.Empty;
                Assert.False(btnNext.Enabled);
                cmbUser.Text = "x";
                Assert.True(btnNext.Enabled);
            }
        }

        [Fact]
        public void CredentialResolvesAPlainNameAndStoresItForBothServices()
        {
            using (SetupDriver driver = new SetupDriver())
            {
                driver.GoTo("wizardPageCredUI");
                // A bare user name is matched without regard to case among the machine's accounts
                // and stored as MACHINE\name.
                driver.Find<ComboBox>("cmbServiceUsername").Text = Environment.UserName;
                driver.Find<TextBox>("tbServicePassword").Text = "Pw1";
                driver.Next();

                Assert.Equal("wizardPageSQL", driver.PageName);
                // The Vbr and Catalog service properties both receive the same account and
                // password.
                Assert.Equal(s_strAccount, VmPropertyHandler.Get("VbrServiceUser"));
                Assert.Equal(s_strAccount, VmPropertyHandler.Get("CatalogServiceUser"));
                Assert.Equal("Pw1", VmPropertyHandler.Get("VbrServicePwd"));
                Assert.Equal("Pw1", VmPropertyHandler.Get("CatalogServicePwd"));
            }
        }

        [Fact]
        public void CredentialRefusesAnUnknownAccount()
        {
            using (SetupDriver driver = new SetupDriver())
            {
                driver.GoTo("wizardPageCredUI");
                // Seeded after arriving on the page, so the assert below shows that a failed
                // lookup writes nothing.
                VmPropertyHandler.Add("VbrServiceUser", "before");
                driver.Find<ComboBox>("cmbServiceUsername").Text = "no_such_account";
                driver.Next();

                Assert.Equal("wizardPageCredUI", driver.PageName);
                Assert.StartsWith("Failed to lookup account no_such_account", driver.Messages.Single());
                Assert.Equal("before", VmPropertyHandler.Get("VbrServiceUser"));
            }
        }

        #endregion

        #region SQL

        /// <summary>
        /// Install new is the default choice, and it disables the instance box. Next then stores
        /// the setup's own instance and a database name, and stages the SQL 2008 prerequisite with
        /// that instance and the account and password from the credential page.
        /// </summary>
        [Fact]
        public void SqlInstallNewStoresTheOwnInstanceAndStagesThePrerequisite()
        {
            using (SetupDriver driver = new SetupDriver())
            {
                driver.GoTo("wizardPageCredUI");
                driver.Find<TextBox>("tbServicePassword").Text = "Pw2";
                driver.Next();
                Assert.True(driver.Find<RadioButton>("rbSQLInstallNew").Checked);
                Assert.False(driver.Find<ComboBox>("cmbSQLInstance").Enabled);
                driver.Next();

                Assert.Equal("wizardPagePort", driver.PageName);
                Assert.Equal(Environment.MachineName + @"\" + s_strOwnInstance, VmPropertyHandler.Get("VbrSqlSrv"));
                Assert.Equal("CylenoBackup", VmPropertyHandler.Get("VbrSqlDB"));
                // Settings hold the prerequisite flag as the string "true", and as "false" when an
                // existing server is used.
                Assert.Equal("true", driver.Settings.Get("Sql2008"));
                Assert.Equal(new object[] { s_strOwnInstance, s_strAccount, "Pw2" }, driver.Engine.GetInstallStagePrereqParameter("SQL2008"));
                // No SQL 2012 parameters are staged.
                Assert.Null(driver.Engine.GetInstallStagePrereqParameter("Sql2012"));
            }
        }

        /// <summary>
        /// Each refused Next adds one message and stays on the page. The three messages therefore
        /// come in input order: blank instance, blank database name, then a name the database-name
        /// rule rejects.
        /// </summary>
        [Fact]
        public void SqlUseExistingChecksInstanceAndDatabaseNameBeforeStoring()
        {
            using (SetupDriver driver = new SetupDriver())
            {
                driver.GoTo("wizardPageSQL");
                driver.Find<RadioButton>("rbSQLUseExisting").Checked = true;
                ComboBox cmbInstance = driver.Find<ComboBox>("cmbSQLInstance");
                TextBox tbDbName = driver.Find<TextBox>("tbVBRDbName");

                cmbInstance.Text = string.Empty;
                driver.Next();
                cmbInstance.Text = @"DBHOST\SHARED";
                tbDbName.Text = string.Empty;
                driver.Next();
                // Fails the name rule, which requires a letter, _, @ or # first and allows no
                // space anywhere.
                tbDbName.Text = "1 bad";
                driver.Next();
                Assert.Equal("wizardPageSQL", driver.PageName);
                Assert.Equal(3, driver.Messages.Count);
                Assert.StartsWith("You did not enter a SQL Server", driver.Messages[0]);
                Assert.StartsWith("Database name field cannot be blank", driver.Messages[1]);
                Assert.StartsWith("Database name '1 bad' is invalid", driver.Messages[2]);

                // Passes the rule: a letter first, then letters, a digit and _, well under 123
                // characters.
                tbDbName.Text = "Backup_2";
                driver.Next();
                Assert.Equal("wizardPagePort", driver.PageName);
                Assert.Equal(@"DBHOST\SHARED", VmPropertyHandler.Get("VbrSqlSrv"));
                Assert.Equal("Backup_2", VmPropertyHandler.Get("VbrSqlDB"));
                // Choosing an existing server stores the prerequisite flag as "false".
                Assert.Equal("false", driver.Settings.Get("Sql2008"));
            }
        }

        [Fact]
        public void SqlListsTheInstalledInstancesAndDisablesInstallNewWhenItsOwnExists()
        {
            // Remembers whether the key was there, so cleanup removes only the value when the key
            // existed and removes the whole key, with its empty parents, when it did not.
            bool bKeyExisted = Registry.LocalMachine.OpenSubKey(SqlServerKey) != null;
            try
            {
                using (RegistryKey regkeySql = Registry.LocalMachine.CreateSubKey(SqlServerKey))
                {
                    // Lists the setup's own instance and then the default instance, in that order.
                    regkeySql.SetValue("InstalledInstances", new[] { s_strOwnInstance, "MSSQLSERVER" }, RegistryValueKind.MultiString);
                }
                using (SetupDriver driver = new SetupDriver())
                {
                    driver.GoTo("wizardPageSQL");
                    ComboBox cmbInstance = driver.Find<ComboBox>("cmbSQLInstance");
                    // The default instance appears as the bare machine name and the named one as
                    // MACHINE\NAME, both in registry order; the first is preselected.
                    Assert.Equal(new[] { Environment.MachineName + @"\" + s_strOwnInstance, Environment.MachineName }, cmbInstance.Items.Cast<string>());
                    Assert.Equal(Environment.MachineName + @"\" + s_strOwnInstance, cmbInstance.Text);
                    // Because the setup's own instance is already installed, Install new is
                    // disabled and Use existing is chosen.
                    Assert.False(driver.Find<RadioButton>("rbSQLInstallNew").Enabled);
                    Assert.True(driver.Find<RadioButton>("rbSQLUseExisting").Checked);
                }
            }
            finally
            {
                if (bKeyExisted)
                {
                    using (RegistryKey regkeySql = Registry.LocalMachine.OpenSubKey(SqlServerKey, true))
                    {
                        regkeySql.DeleteValue("InstalledInstances", false);
                    }
                }
                else
                {
                    InstallTests.RemoveKey(SqlServerKey);
                }
            }
        }

        /// <summary>
        /// On upgrade, the SQL settings stored under the product key fill the page on its first
        /// visit. After an edit, Back and Next return to the page with the edit kept rather than
        /// the stored values reloaded.
        /// </summary>
        [Fact]
        public void SqlOnUpgradeFillsTheStoredDatabaseOnTheFirstVisitOnly()
        {
            try
            {
                // Writes the server, instance and database names that the upgrade path reads back.
                using (RegistryKey regkeyProduct = Registry.LocalMachine.CreateSubKey(VmHostWindow.ProductKey))
                {
                    regkeyProduct.SetValue("SqlServerName", "(local)");
                    regkeyProduct.SetValue("SqlInstanceName", "OLDSQL");
                    regkeyProduct.SetValue("SqlDatabaseName", "OldBackup");
                }
                using (SetupDriver driver = new SetupDriver(bUpgrade: true))
                {
                    driver.GoTo("wizardPageSQL");
                    Assert.True(driver.Find<RadioButton>("rbSQLUseExisting").Checked);
                    // The expected text pairs the machine name with the stored instance name.
                    Assert.Equal(Environment.MachineName + @"\OLDSQL", driver.Find<ComboBox>("cmbSQLInstance").Text);
                    Assert.Equal("OldBackup", driver.Find<TextBox>("tbVBRDbName").Text);

                    driver.Find<TextBox>("tbVBRDbName").Text = "Edited";
                    // Going back and forward again returns to the page, where the edited name must
                    // still be present.
                    driver.Back();
                    driver.Next();
                    Assert.Equal("wizardPageSQL", driver.PageName);
                    Assert.Equal("Edited", driver.Find<TextBox>("tbVBRDbName").Text);
                }
            }
            finally
            {
                InstallTests.RemoveKey(VmHostWindow.ProductKey);
            }
        }

        #endregion

        #region Ports

        /// <summary>
        /// Two free, different ports pass to the directories page, and each is stored under its own
        /// service's property.
        /// </summary>
        [Fact]
        public void PortsStoresTwoFreeDifferentPorts()
        {
            using (SetupDriver driver = new SetupDriver())
            {
                string[] arrPorts = InstallTests.FreePorts();
                EnterPorts(driver, arrPorts[0], arrPorts[1]);

                Assert.Equal("wizardPageDirInfo", driver.PageName);
                Assert.Equal(arrPorts[0], VmPropertyHandler.Get("VbrServicePort"));
                Assert.Equal(arrPorts[1], VmPropertyHandler.Get("CatalogServicePort"));
            }
        }

        [Fact]
        public void PortsRefusesAPortInUseAndFocusesItsBox()
        {
            // Binding any address on port 0 lets the system pick a port, which stays in use until
            // the finally block stops the listener.
            TcpListener listener = new TcpListener(IPAddress.Any, 0);
            listener.Start();
            try
            {
                using (SetupDriver driver = new SetupDriver())
                {
                    string strBusyPort = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
                    // Only the catalog port is busy, so the message names that port and focus
                    // moves to its box.
                    EnterPorts(driver, InstallTests.FreePorts()[0], strBusyPort);

                    Assert.Equal("wizardPagePort", driver.PageName);
                    Assert.Contains(strBusyPort, driver.Messages.Single());
                    Assert.True(driver.Find<TextBox>("tbCatalogPort").Focused);
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        /// <summary>
        /// A single free port entered in both boxes is refused with a message that the ports must
        /// differ.
        /// </summary>
        [Fact]
        public void PortsRefusesTheSamePortTwice()
        {
            using (SetupDriver driver = new SetupDriver())
            {
                string strPort = InstallTests.FreePorts()[0];
                EnterPorts(driver, strPort, strPort);

                Assert.Equal("wizardPagePort", driver.PageName);
                Assert.StartsWith("Ports must be different", driver.Messages.Single());
            }
        }

        /// <summary>
        /// Without the catalog, the catalog box is hidden and its value is ignored, so the same
        /// port in both boxes passes with no message.
        /// </summary>
        [Fact]
        public void PortsHidesAndSkipsTheCatalogPortWithoutTheCatalog()
        {
            using (SetupDriver driver = new SetupDriver(bCatalog: false))
            {
                string strPort = InstallTests.FreePorts()[0];
                driver.GoTo("wizardPagePort");
                Assert.False(driver.Find<TextBox>("tbCatalogPort").Visible);
                EnterPorts(driver, strPort, strPort);

                Assert.Equal("wizardPageDirInfo", driver.PageName);
                Assert.Empty(driver.Messages);
            }
        }

        /// <summary>
        /// Leaving the service port box strips leading zeros, so 009392 becomes 9392.
        /// </summary>
        [Fact]
        public void PortsDropsLeadingZerosWhenABoxIsLeft()
        {
            using (SetupDriver driver = new SetupDriver())
            {
                driver.GoTo("wizardPagePort");
                TextBox tbVbrPort = driver.Find<TextBox>("tbVBRPort");
                tbVbrPort.Focus();
                tbVbrPort.Text = "009392";
                driver.Find<TextBox>("tbCatalogPort").Focus();
                // Pumps pending window messages so the focus change is handled before the text is
                // read.
                Application.DoEvents();
                Assert.Equal("9392", tbVbrPort.Text);
            }
        }

        /// <summary>
        /// Goes to the ports page, fills both boxes and presses Next; the catalog box is filled
        /// even when it is hidden.
        /// </summary>
        private static void EnterPorts(SetupDriver driver, string strVbrPort, string strCatalogPort)
        {
            driver.GoTo("wizardPagePort");
            driver.Find<TextBox>("tbVBRPort").Text = strVbrPort;
            driver.Find<TextBox>("tbCatalogPort").Text = strCatalogPort;
            driver.Next();
        }

        #endregion

        #region Directories, Ready to Install, Finished

        /// <summary>
        /// The catalog group shows only when the catalog is included, yet both label values are
        /// stored either way, as CatalogPath and VbrNfsDatastore.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DirectoriesStoreBothFoldersAndShowTheCatalogOnlyWithIt(bool bCatalog)
        {
            using (SetupDriver driver = new SetupDriver(bCatalog: bCatalog))
            {
                driver.GoTo("wizardPageDirInfo");
                Assert.Equal(bCatalog, driver.Find<GroupBox>("groupBoxCatalog").Visible);
                string strCatalog = driver.Find<Label>("lblCatalogFolder").Text;
                string strNfs = driver.Find<Label>("lblNFSRootFolder").Text;
                driver.Next();

                Assert.Equal(strCatalog, VmPropertyHandler.Get("CatalogPath"));
                Assert.Equal(strNfs, VmPropertyHandler.Get("VbrNfsDatastore"));
            }
        }

        /// <summary>
        /// The summary's first column must list these captions in this order. The catalog rows
        /// appear only when the catalog is included: one before the service port and one at the
        /// end.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ReadySummarisesAFreshInstall(bool bCatalog)
        {
            using (SetupDriver driver = new SetupDriver(bCatalog: bCatalog))
            {
                driver.GoTo("wizardPageReadyToInstall");
                DataGridView dgvSummary = driver.Find<DataGridView>("dataGridViewSummary");
                // ToDictionary throws on a repeated caption, so every caption appears only once.
                Dictionary<string, string> dicRows = dgvSummary.Rows.Cast<DataGridViewRow>()
                    .ToDictionary(row => (string)row.Cells[0].Value, row => (string)row.Cells[1].Value);

                List<string> lstExpected = new List<string> { "Installation folder:", "SQL Server:", "Database name:", "Service account:" };
                if (bCatalog)
                {
                    lstExpected.Add("Catalog service port:");
                }
                lstExpected.Add("Service port:");
                lstExpected.Add("vPower NFS Root folder:");
                if (bCatalog)
                {
                    lstExpected.Add("Guest file system catalog:");
                }
                Assert.Equal(lstExpected, dicRows.Keys);
                // Values come from what earlier pages stored in settings and properties, and the
                // account comes from the credential page's default.
                Assert.Equal(driver.Settings.Get("rootdir"), dicRows["Installation folder:"]);
                Assert.Equal(VmPropertyHandler.Get("VbrSqlSrv"), dicRows["SQL Server:"]);
                Assert.Equal(s_strAccount, dicRows["Service account:"]);
                Assert.True(dgvSummary.Visible);
                Assert.Equal("&Install", driver.Find<Button>("btnNext").Text);
            }
        }

        /// <summary>
        /// Upgrade, modify and repair each show a caption in place of the summary grid, and Next
        /// still reads Install.
        /// </summary>
        [Theory]
        [InlineData(true, false, false)]
        [InlineData(false, true, false)]
        [InlineData(false, false, true)]
        public void ReadyShowsOnlyTheCaptionOnUpgradeModifyAndRepair(bool bUpgrade, bool bModify, bool bRepair)
        {
            using (SetupDriver driver = new SetupDriver(bUpgrade, bModify, bRepair))
            {
                driver.GoTo("wizardPageReadyToInstall");
                Assert.True(driver.Find<Label>("lblModifyRepairCaption").Visible);
                Assert.False(driver.Find<DataGridView>("dataGridViewSummary").Visible);
                Assert.False(driver.Find<Label>("lblFollowingConfig").Visible);
                Assert.Equal("&Install", driver.Find<Button>("btnNext").Text);
            }
        }

        /// <summary>
        /// After the install step, the finished page disables Back and reports success. The finally
        /// block removes the product key, which finishing writes, as the install test checks.
        /// </summary>
        [Fact]
        public void FinishedShowsTheSetupResult()
        {
            try
            {
                using (SetupDriver driver = new SetupDriver())
                {
                    driver.GoTo("wizardPageReadyToInstall");
                    driver.Next();
                    Assert.Equal("wizardPageFinished", driver.PageName);
                    Assert.False(driver.Find<Button>("btnBack").Enabled);
                    Assert.True(driver.Find<Label>("lblSetupSuccess").Visible);
                    Assert.False(driver.Find<Label>("lblSetupFailed").Visible);
                    Assert.False(driver.Find<LinkLabel>("linkLabelLogs").Visible);

                    // Setting SetupResult to false and running DialogAction again switches the
                    // page to its failure labels, icon and logs link.
                    driver.Settings.Add("SetupResult", false);
                    driver.Page(typeof(VmBRDialog_Finished)).DialogAction();
                    Assert.False(driver.Find<Label>("lblSetupSuccess").Visible);
                    Assert.True(driver.Find<Label>("lblSetupFailed").Visible);
                    Assert.True(driver.Find<Label>("lblSetupFailedLabel").Visible);
                    Assert.True(driver.Find<PictureBox>("pbSetupFailed").Visible);
                    Assert.True(driver.Find<LinkLabel>("linkLabelLogs").Visible);
                }
            }
            finally
            {
                InstallTests.RemoveKey(VmHostWindow.ProductKey);
            }
        }

        #endregion

        /// <summary>
        /// Each page's dialog data must round-trip. Data set on a page in one driver is read back
        /// and set on the same page type in a second driver, and what that page returns must equal
        /// the input.
        /// </summary>
        [Fact]
        public void DialogDataComesBackOnAPageBuiltAfresh()
        {
            // Values follow each page's order: license path; account and password; install-new
            // flag, instance and database; two ports; two folders.
            Dictionary<Type, List<object>> dicData = new Dictionary<Type, List<object>>
            {
                { typeof(VmBRDialog_LicPath), new List<object> { "/tmp/a.lic" } },
                { typeof(VmBRDialog_Credential), new List<object> { @"HOST\user1", "pw" } },
                { typeof(VmBRDialog_Sql), new List<object> { false, @"HOST\INST", "Db1" } },
                { typeof(VmBRDialog_PortConfig), new List<object> { "1001", "1002" } },
                { typeof(VmBRDialog_DirInfo), new List<object> { "/data/catalog", "/data/nfs" } }
            };
            using (SetupDriver driver = new SetupDriver())
            using (SetupDriver driverAfresh = new SetupDriver())
            {
                foreach (KeyValuePair<Type, List<object>> data in dicData)
                {
                    ICustomDialog page = driver.Page(data.Key);
                    ICustomDialog pageAfresh = driverAfresh.Page(data.Key);
                    page.SetDialogData(data.Value);
                    pageAfresh.SetDialogData(page.GetDialogData());
                    Assert.Equal(data.Value, pageAfresh.GetDialogData());
                }
            }
        }
    }
}
