// Stand-in for the setup host's utility library (VmSetupWizardUtil), which comes with the host and
// is not available here. It does the real work on this machine: paths, the SQL Server instances
// the registry lists, SQL Server's database name rules and this machine's user accounts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;

namespace VmSetupWizardUtil
{
    public static class GeneralUtilProvider
    {
        /// <summary>
        /// The folder of the setup's assemblies, ending in a separator.
        /// </summary>
        public static string AssemblyPath
        {
            get
            {
                return Path.GetDirectoryName(typeof(GeneralUtilProvider).Assembly.Location) + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// False for a UNC path or a path on a network drive.
        /// </summary>
        public static bool IsPathLocal(string strPath)
        {
            if (strPath.StartsWith(@"\\") || strPath.StartsWith("//"))
            {
                return false;
            }
            // The drive a path is on is the one with the longest name the path starts with.
            DriveInfo driveOfPath = null;
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (strPath.StartsWith(drive.Name, StringComparison.OrdinalIgnoreCase) &&
                    (driveOfPath == null || drive.Name.Length > driveOfPath.Name.Length))
                {
                    driveOfPath = drive;
                }
            }
            return driveOfPath == null || driveOfPath.DriveType != DriveType.Network;
        }
    }

    public static class VmSQLUtilProvider
    {
        private const string SqlServerKey = @"SOFTWARE\Microsoft\Microsoft SQL Server";
        private const string DefaultInstance = "MSSQLSERVER";

        // A regular identifier: a letter, _, @ or # first, then letters, digits, @, $, # and _,
        // 123 characters at most.
        private static readonly Regex s_regexDBName = new Regex(@"^[\p{L}_@#][\p{L}\p{Nd}@$#_]{0,122}$");

        /// <summary>
        /// The instances installed on this machine as the registry lists them, as MACHINE for the
        /// default instance and MACHINE\NAME for a named one.
        /// </summary>
        public static string[] GetLocalSQLInstances()
        {
            using (RegistryKey regkeySqlServer = Registry.LocalMachine.OpenSubKey(SqlServerKey))
            {
                string[] arrInstances = regkeySqlServer == null ? null : regkeySqlServer.GetValue("InstalledInstances") as string[];
                if (arrInstances == null)
                {
                    return new string[0];
                }
                return arrInstances.Select(strInstance =>
                    string.Compare(strInstance, DefaultInstance, true) == 0
                        ? Environment.MachineName
                        : Environment.MachineName + @"\" + strInstance).ToArray();
            }
        }

        public static bool CheckDBName(string strName)
        {
            return s_regexDBName.IsMatch(strName);
        }
    }

    public static class VmAccountHelper
    {
        /// <summary>
        /// Resolves name, .\name or MACHINE\name against this machine's accounts and returns
        /// MACHINE\name; an empty string when there is no such account.
        /// </summary>
        public static string LookupAccount(string strName)
        {
            int nSeparator = strName.IndexOf('\\');
            if (nSeparator >= 0)
            {
                string strDomain = strName.Substring(0, nSeparator);
                if (strDomain != "." && string.Compare(strDomain, Environment.MachineName, true) != 0)
                {
                    return string.Empty;
                }
                strName = strName.Substring(nSeparator + 1);
            }
            string strAccount = GetLocalAccountNames().FirstOrDefault(strUser => string.Compare(strUser, strName, true) == 0);
            return strAccount == null ? string.Empty : QualifyAccount(strAccount);
        }

        /// <summary>
        /// This machine's user accounts as MACHINE\name.
        /// </summary>
        internal static string[] GetLocalAccounts()
        {
            return GetLocalAccountNames().Select(QualifyAccount).ToArray();
        }

        internal static string QualifyAccount(string strName)
        {
            return Environment.MachineName + @"\" + strName;
        }

        private static IEnumerable<string> GetLocalAccountNames()
        {
            return File.ReadAllLines("/etc/passwd")
                       .Where(strLine => strLine.Length > 0 && !strLine.StartsWith("#"))
                       .Select(strLine => strLine.Split(':')[0]);
        }
    }

    public static class VmObjectPickerProvider
    {
        /// <summary>
        /// A modal list of this machine's accounts owned by the window hOwner; the chosen one as
        /// MACHINE\name, an empty string on Cancel.
        /// </summary>
        public static string GetAccountFromObjectPicker(IntPtr hOwner)
        {
            using (VmListPicker picker = new VmListPicker("Select User", VmAccountHelper.GetLocalAccounts()))
            {
                return picker.ShowDialog(new NativeWindowHandle(hOwner)) == DialogResult.OK ? picker.SelectedText : string.Empty;
            }
        }

        private class NativeWindowHandle : IWin32Window
        {
            private IntPtr m_hWnd;

            public NativeWindowHandle(IntPtr hWnd)
            {
                m_hWnd = hWnd;
            }

            public IntPtr Handle
            {
                get { return m_hWnd; }
            }
        }
    }

    /// <summary>
    /// A modal list with OK and Cancel; OK is enabled while an item is chosen.
    /// </summary>
    public class VmListPicker : Form
    {
        private ListBox m_lbItems = new ListBox();
        private Button m_btnOK = new Button();
        private Button m_btnCancel = new Button();

        public VmListPicker(string strTitle, string[] arrItems)
        {
            Text = strTitle;
            ClientSize = new System.Drawing.Size(320, 260);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            m_lbItems.SetBounds(10, 10, 300, 205);
            m_lbItems.Items.AddRange(arrItems);
            m_lbItems.SelectedIndexChanged += delegate { m_btnOK.Enabled = m_lbItems.SelectedIndex >= 0; };
            m_lbItems.DoubleClick += delegate { if (m_btnOK.Enabled) m_btnOK.PerformClick(); };

            m_btnOK.Text = "OK";
            m_btnOK.Enabled = false;
            m_btnOK.DialogResult = DialogResult.OK;
            m_btnOK.SetBounds(154, 225, 75, 23);
            m_btnCancel.Text = "Cancel";
            m_btnCancel.DialogResult = DialogResult.Cancel;
            m_btnCancel.SetBounds(235, 225, 75, 23);

            Controls.AddRange(new Control[] { m_lbItems, m_btnOK, m_btnCancel });
            AcceptButton = m_btnOK;
            CancelButton = m_btnCancel;
            if (arrItems.Length > 0)
            {
                m_lbItems.SelectedIndex = 0;
            }
        }

        public string SelectedText
        {
            get { return m_lbItems.SelectedItem == null ? string.Empty : m_lbItems.SelectedItem.ToString(); }
        }
    }
}

namespace VmSetupWizardUtil.SqlBrowser
{
    /// <summary>
    /// Lists the SQL Server instances it can find, the local ones; nothing is broadcast on the
    /// network. OK sets Result to the chosen one.
    /// </summary>
    public class VmSqlBrowser : VmListPicker
    {
        public VmSqlBrowser(string strIconPath)
            : base("SQL Server Browser", VmSQLUtilProvider.GetLocalSQLInstances())
        {
            Icon = new System.Drawing.Icon(strIconPath);
        }

        public string Result
        {
            get { return SelectedText; }
        }
    }
}
