// Stand-in for Windows Installer and the setup host's wrapper of it (VmManagedSetupLib), which are
// not available here: an install session keeps its own property table and runs the three custom
// actions the pages call, doing their work on this machine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using VmSetupWizardUtil;

namespace VmManagedSetupLib
{
    public enum MsiInstallProductIndex
    {
        Console = 0,
        Server = 1
    }

    public static class VmSetupWizardDatabaseArea
    {
        /// <summary>
        /// Opens a session on any of the setup's packages.
        /// </summary>
        public const int IS_ANY = -1;
    }

    /// <summary>
    /// One install session on one package.
    /// </summary>
    public class VmMsiInstall : IDisposable
    {
        private static readonly string[] s_arrProductNames = { "Cyleno Backup Catalog", "Cyleno Backup & Replication" };
        private static Dictionary<int, VmMsiInstall> s_dicOpenSessions = new Dictionary<int, VmMsiInstall>();
        private static int s_nLastHandle = 0;

        private Dictionary<string, string> m_dicProperties = new Dictionary<string, string>();
        private Dictionary<string, string[]> m_dicComboBoxRows = new Dictionary<string, string[]>();

        public VmMsiInstall(int nProductIndex)
        {
            if (nProductIndex == VmSetupWizardDatabaseArea.IS_ANY)
            {
                nProductIndex = 0;
            }
            m_dicProperties["ProductName"] = s_arrProductNames[nProductIndex];
            LastError = string.Empty;
            Handle = ++s_nLastHandle;
            s_dicOpenSessions.Add(Handle, this);
        }

        public int Handle { get; private set; }

        /// <summary>
        /// The error text the last action left; empty when it succeeded.
        /// </summary>
        public string LastError { get; private set; }

        public string GetProperty(string strName)
        {
            string strValue;
            return m_dicProperties.TryGetValue(strName, out strValue) ? strValue : string.Empty;
        }

        public void SetProperty(string strName, string strValue)
        {
            m_dicProperties[strName] = strValue;
        }

        public void DoAction(string strAction)
        {
            LastError = string.Empty;
            switch (strAction)
            {
                case "VmaLicenseCheckRegistry64":
                    // Nothing here can verify a license, so none is ever reported.
                    SetProperty("LICENSEISFOUNDONREGISTRY", "0");
                    break;
                case "VmAEnumUserAccounts":
                    m_dicComboBoxRows["VBR_SERVICE_USER"] = VmAccountHelper.GetLocalAccounts();
                    SetProperty("VBR_SERVICE_USER", VmAccountHelper.QualifyAccount(Environment.UserName));
                    break;
                case "VmaCheckLocalTcpBackup":
                    CheckLocalTcpPort();
                    break;
                default:
                    throw new ArgumentException("The package has no action " + strAction, "strAction");
            }
        }

        public void CloseHandle()
        {
            s_dicOpenSessions.Remove(Handle);
        }

        public void Dispose()
        {
            CloseHandle();
        }

        internal static VmMsiInstall FromHandle(int nHandle)
        {
            return s_dicOpenSessions[nHandle];
        }

        internal string[] GetComboBoxRows(string strProperty)
        {
            string[] arrRows;
            return m_dicComboBoxRows.TryGetValue(strProperty, out arrRows) ? arrRows : new string[0];
        }

        /// <summary>
        /// VM_CHECK_TCP_PORT_RESULT is "1" when VM_CHECK_TCP_PORT is a port from 1 to 65535 that
        /// nothing on this machine listens on, else "0" with an error naming the port.
        /// </summary>
        private void CheckLocalTcpPort()
        {
            string strPort = GetProperty("VM_CHECK_TCP_PORT");
            int nPort;
            bool bFree = int.TryParse(strPort, NumberStyles.None, CultureInfo.InvariantCulture, out nPort)
                         && nPort >= 1 && nPort <= IPEndPoint.MaxPort
                         && IsPortFree(nPort);
            SetProperty("VM_CHECK_TCP_PORT_RESULT", bFree ? "1" : "0");
            if (!bFree)
            {
                LastError = string.Format("Port '{0}' for {1} is not a free TCP port on this computer. Please specify another port.",
                                          strPort, GetProperty("VM_CHECK_TCP_PORT_NAME"));
            }
        }

        private static bool IsPortFree(int nPort)
        {
            TcpListener listener = new TcpListener(IPAddress.Any, nPort);
            try
            {
                listener.Start();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
            finally
            {
                listener.Stop();
            }
        }
    }

    /// <summary>
    /// The combo-box rows an install session holds for a property.
    /// </summary>
    public class VmMsiComboBox
    {
        private string m_strProperty;
        private VmMsiInstall m_msiInstall;

        public VmMsiComboBox(string strProperty, int nHandle)
        {
            m_strProperty = strProperty;
            m_msiInstall = VmMsiInstall.FromHandle(nHandle);
        }

        public string[] Get()
        {
            return m_msiInstall.GetComboBoxRows(m_strProperty);
        }

        public string GetSelection()
        {
            return m_msiInstall.GetProperty(m_strProperty);
        }
    }
}
