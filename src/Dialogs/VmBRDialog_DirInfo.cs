/*
 * Lets the user choose root folders for the vPower NFS datastore and the guest file system
 * catalog. The page is shown only for a fresh install, meaning not Modify, Repair or Upgrade. The
 * chosen paths live only in the two label texts, which start with the designer defaults. Each
 * Browse handler keeps reopening a folder browser until the user picks a folder on a local fixed
 * drive or cancels. On validation both label texts are written to the CatalogPath and
 * VbrNfsDatastore properties, and the engine's custom check decides the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Controls;
using VmSetupWizardTypes.Global;
using VmSetupWizardTypes.Interfaces;
using VmSetupWizardDialogEngineLib;
using VmSetupWizardUtil;
using VmManagedSetupLib;
using System.Drawing;
using System.IO;

namespace VmBRSetup.Dialogs {
    public partial class VmBRDialog_DirInfo : Form, ICustomDialog {

		#region Private variables
		private VmDialogEngineParameter m_dialogEngineParam;
		#endregion

		#region Constructor
        public VmBRDialog_DirInfo(VmDialogEngineParameter dialogEngineParam) {
			InitializeComponent();
            // A single image object is shared by both picture boxes.
            Image folderIcon = Image.FromFile(GeneralUtilProvider.AssemblyPath + @"res\Folder.png");
            pbCatalog.Image = folderIcon;
            pbNFS.Image = folderIcon;
            m_dialogEngineParam = dialogEngineParam;
		}

		public WizardPage GetWizardPage() {
			return wizardPageDirInfo;
		}

		public bool IsDialogEnabled() {
            // False when any of Modify, Repair or Upgrade is set.
            return !m_dialogEngineParam.SetupConfiguration.Modify
                && !m_dialogEngineParam.SetupConfiguration.Repair
                && !m_dialogEngineParam.SetupConfiguration.Upgrade;
		}

		public bool IsDialogPropertiesValid() {
            // Both paths are written even when the catalog group is hidden by DialogAction.
            VmPropertyHandler.Add(@"CatalogPath", lblCatalogFolder.Text);
            VmPropertyHandler.Add(@"VbrNfsDatastore", lblNFSRootFolder.Text);
            return m_dialogEngineParam.CustomDialogExecutor.ExecuteCheckCustomDialog(wizardPageDirInfo);
		}

		public void DialogAction() {
            // The catalog folder group is visible only when the VBRC flag is set.
            groupBoxCatalog.Visible = m_dialogEngineParam.SetupConfiguration[(int)VmDialogEngineConstants.CustomDialogType.VBRC];
		}

		/// <summary>
		/// Only VBRC_COMPONENT maps to a dialog name, "VBRC_CatalogParams". Every other index keeps
		/// the empty string.
		/// </summary>
		public string GetCustomDialog(int nProductIndex) {
			string strErrorDialog = String.Empty;

			switch (nProductIndex) {
				case (int)VmBRProductFeatures.VBRC_COMPONENT:
                    strErrorDialog = @"VBRC_CatalogParams";
                    break;
			}

			return strErrorDialog;
		}
        #endregion

        #region Private functions
        private void btnNFSChange_Click(object sender, EventArgs e) {
            FolderBrowserDialog folderBrowseDlg = new FolderBrowserDialog();
            folderBrowseDlg.Description = VmBRSetup.IDS_FOLDERBROWSEDIALOG_HEADER;

            bool isFolderChange = true;
            // The loop continues after each rejected choice so the browser reopens. It ends only
            // on an accepted folder or on Cancel.
            while (isFolderChange) {
                if (folderBrowseDlg.ShowDialog() == DialogResult.OK) {
                    string path = string.Empty;
                    try {
                        path = folderBrowseDlg.SelectedPath;

                        // A non-local path shows the network drive message, and the loop reopens
                        // the browser.
                        if (GeneralUtilProvider.IsPathLocal(path)) {
                            DriveInfo[] allDrives = DriveInfo.GetDrives();
                            // The drive is matched by the first character of the selected path.
                            // For example, "D:\Data" starts with "D", which matches the drive
                            // named "D:\".
                            var selectedDrive = allDrives.SingleOrDefault(driveInfo => driveInfo.Name.StartsWith(folderBrowseDlg.SelectedPath.Substring(0, 1)));
                            // Only a Fixed drive is accepted. Any other drive type throws into the
                            // catch below and gets the invalid path message.
                            if (selectedDrive.DriveType == DriveType.Fixed) {
                                isFolderChange = false;                                
                                lblNFSRootFolder.Text = folderBrowseDlg.SelectedPath;
                            }
                            else {
                                throw new Exception();
                            }
                        }
                        else {
                            MessageBox.Show(string.Format(VmBRSetup.IDS_NETWORK_DRIVE, path), VmBRSetup.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch (Exception) {
                        // Every exception from the try block, including the one thrown for
                        // non-fixed drives, lands here, and then the browser is shown again.
                        MessageBox.Show(string.Format(VmBRSetup.IDS_INVALID_PATH, path), VmBRSetup.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else {
                    // Cancel ends the loop and leaves the current label text as it was.
                    isFolderChange = false;
                }
            }
            folderBrowseDlg.Dispose();
        }

        /// <summary>
        /// Applies the same local, fixed-drive rules and retry loop as btnNFSChange_Click, but
        /// writes the catalog label.
        /// </summary>
        private void btnCatalogChange_Click(object sender, EventArgs e) {
            FolderBrowserDialog folderBrowseDlg = new FolderBrowserDialog();
            folderBrowseDlg.Description = VmBRSetup.IDS_FOLDERBROWSEDIALOG_HEADER;

            bool isFolderChange = true;
            while (isFolderChange) {
                if (folderBrowseDlg.ShowDialog() == DialogResult.OK) {
                    string path = string.Empty;
                    try {
                        path = folderBrowseDlg.SelectedPath;

                        if (GeneralUtilProvider.IsPathLocal(path)) {
                            DriveInfo[] allDrives = DriveInfo.GetDrives();
                            var selectedDrive = allDrives.SingleOrDefault(driveInfo => driveInfo.Name.StartsWith(folderBrowseDlg.SelectedPath.Substring(0, 1)));
                            if (selectedDrive.DriveType == DriveType.Fixed) {
                                isFolderChange = false;
                                lblCatalogFolder.Text = folderBrowseDlg.SelectedPath;
                            }
                            else {
                                throw new Exception();
                            }
                        }
                        else {
                            MessageBox.Show(string.Format(VmBRSetup.IDS_NETWORK_DRIVE, path), VmBRSetup.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch (Exception) {
                        MessageBox.Show(string.Format(VmBRSetup.IDS_INVALID_PATH, path), VmBRSetup.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else {
                    isFolderChange = false;
                }
            }
            folderBrowseDlg.Dispose();
        }
        #endregion

        #region ICustomDialog interface
        /// <summary>
        /// The order is catalog path, then NFS path, matching SetDialogData.
        /// </summary>
        public List<Object> GetDialogData() {
            return new List<Object> {
                lblCatalogFolder.Text,
                lblNFSRootFolder.Text
            };
        }

        public void SetDialogData(List<Object> lstData) {
            // An empty list keeps the current label texts.
            if (0 < lstData.Count) {
                lblCatalogFolder.Text = lstData[0].ToString();
                lblNFSRootFolder.Text = lstData[1].ToString();
            }
        }
        #endregion
    }
}
