/*
 * Drives a whole fresh install through the wizard and checks what it leaves behind: the property
 * lines printed to the console and the database recorded under the product's registry key.
 * FreePorts and RemoveKey are shared with the page tests, which use them for port values and to
 * clear registry keys a test wrote. Console output is redirected for the test and then restored,
 * and the product key is removed, in a finally block so that later tests start clean.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.Win32;
using VmBRSetupHost;
using Xunit;

namespace VmBRSetup.Tests
{
    public class InstallTests
    {
        /// <summary>
        /// Two different ports that nothing listens on.
        /// </summary>
        internal static string[] FreePorts()
        {
            // Both listeners bind port 0 and are started before either is stopped, so the system
            // hands out two distinct ports. Stopping them afterwards leaves nothing listening on
            // either.
            TcpListener[] arrListeners = { new TcpListener(IPAddress.Loopback, 0), new TcpListener(IPAddress.Loopback, 0) };
            foreach (TcpListener listener in arrListeners)
            {
                listener.Start();
            }
            string[] arrPorts = arrListeners.Select(listener => ((IPEndPoint)listener.LocalEndpoint).Port.ToString()).ToArray();
            foreach (TcpListener listener in arrListeners)
            {
                listener.Stop();
            }
            return arrPorts;
        }

        /// <summary>
        /// Removes an HKLM key a test wrote, and the parents under SOFTWARE that it leaves empty.
        /// </summary>
        internal static void RemoveKey(string strKey)
        {
            // A missing key is not an error here, so cleanup also works after a test that failed
            // before it wrote anything.
            Registry.LocalMachine.DeleteSubKeyTree(strKey, false);
            string strParent = strKey.Substring(0, strKey.LastIndexOf('\\'));
            // Walks up one level per pass and stops before a top-level key. For
            // SOFTWARE\Microsoft\Microsoft SQL Server it checks SOFTWARE\Microsoft, then reaches
            // SOFTWARE, which has no separator, and the loop ends.
            while (strParent.Contains("\\"))
            {
                using (RegistryKey regkeyParent = Registry.LocalMachine.OpenSubKey(strParent))
                {
                    // The walk ends at the first parent that is gone or still holds a subkey or a
                    // value, so shared keys that are in use are kept.
                    if (regkeyParent == null || regkeyParent.SubKeyCount + regkeyParent.ValueCount > 0)
                    {
                        return;
                    }
                }
                Registry.LocalMachine.DeleteSubKey(strParent);
                strParent = strParent.Substring(0, strParent.LastIndexOf('\\'));
            }
        }

        [Fact]
        public void FreshInstallWalksFromWelcomeToFinishedAndRecordsTheDatabase()
        {
            string[] arrPorts = FreePorts();
            string strVbrPort = arrPorts[0];
            string strCatalogPort = arrPorts[1];
            // The credential page preselects the current user, qualified with the machine name.
            string strAccount = Environment.MachineName + @"\" + Environment.UserName;
            TextWriter consoleOut = Console.Out;
            StringWriter output = new StringWriter();
            // Output is captured so the printed property lines can be searched after the driver is
            // disposed.
            Console.SetOut(output);
            try
            {
                using (SetupDriver driver = new SetupDriver())
                {
                    // Records each page name, starting with the welcome page, so the order in
                    // which Next walks through the pages can be checked.
                    List<string> lstVisited = new List<string> { driver.PageName };
                    driver.Next();
                    lstVisited.Add(driver.PageName);
                    driver.Next();
                    lstVisited.Add(driver.PageName);
                    Assert.Equal(strAccount, driver.Find<ComboBox>("cmbServiceUsername").Text);
                    driver.Find<TextBox>("tbServicePassword").Text = "Secret1";
                    driver.Next();
                    lstVisited.Add(driver.PageName);
                    driver.Next();
                    lstVisited.Add(driver.PageName);
                    driver.Find<TextBox>("tbVBRPort").Text = strVbrPort;
                    driver.Find<TextBox>("tbCatalogPort").Text = strCatalogPort;
                    driver.Next();
                    lstVisited.Add(driver.PageName);
                    driver.Next();
                    lstVisited.Add(driver.PageName);
                    // The ready page relabels Next as Install, so the following Next is the
                    // install step and lands on the finished page.
                    Assert.Equal("&Install", driver.Find<Button>("btnNext").Text);
                    driver.Next();
                    lstVisited.Add(driver.PageName);

                    Assert.Equal(new[] { "wizardPageWelcome", "wizardPage", "wizardPageCredUI", "wizardPageSQL", "wizardPagePort",
                                         "wizardPageDirInfo", "wizardPageReadyToInstall", "wizardPageFinished" }, lstVisited);
                    Assert.True(driver.Find<Label>("lblSetupSuccess").Visible);
                    Assert.Empty(driver.Messages);
                }

                string strPrinted = output.ToString();
                // The first SQL 2008 prerequisite parameter of a fresh engine is the instance name
                // the setup installs; it is used to build the expected server name.
                string strInstance = (string)new VmBRDialogEngine().GetInstallStagePrereqParameter("Sql2008")[0];
                foreach (string strLine in new[] { "VbrServiceUser = " + strAccount, "CatalogServiceUser = " + strAccount,
                                                   "VbrServicePort = " + strVbrPort, "CatalogServicePort = " + strCatalogPort,
                                                   "VbrSqlSrv = " + Environment.MachineName + @"\" + strInstance, "VbrSqlDB = CylenoBackup" })
                {
                    Assert.Contains(strLine, strPrinted);
                }
                // The password typed on the credential page must never appear in the printed
                // output.
                Assert.DoesNotContain("Secret1", strPrinted);
                using (RegistryKey regkeyProduct = Registry.LocalMachine.OpenSubKey(VmHostWindow.ProductKey))
                {
                    // The server and the instance are stored as separate values.
                    Assert.Equal(Environment.MachineName, regkeyProduct.GetValue("SqlServerName"));
                    Assert.Equal(strInstance, regkeyProduct.GetValue("SqlInstanceName"));
                    Assert.Equal("CylenoBackup", regkeyProduct.GetValue("SqlDatabaseName"));
                }
            }
            finally
            {
                Console.SetOut(consoleOut);
                RemoveKey(VmHostWindow.ProductKey);
            }
        }
    }
}
