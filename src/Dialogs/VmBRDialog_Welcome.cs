/*
 * Shows the static welcome page: it is always enabled and valid, runs no action, names no custom
 * dialog and stores no data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using VmSetupWizardTypes.Interfaces;

namespace VmBRSetup.Dialogs
{
    public partial class VmBRDialog_Welcome : Form, ICustomDialog
    {
        public VmBRDialog_Welcome()
        {
            InitializeComponent();
        }

        #region ICustomDialog Members

        public Cyleno.Controls.WizardPage GetWizardPage()
        {
            return wizardPageWelcome;
        }

        public bool IsDialogEnabled()
        {
            return true;
        }

        public bool IsDialogPropertiesValid()
        {
            return true;
        }

        public void DialogAction()
        {
        }

        public string GetCustomDialog(int nProductIndex)
        {
            return String.Empty;
        }

        /// <summary>
        /// Always empty, and SetDialogData ignores its input, so nothing on this page is saved or
        /// restored.
        /// </summary>
        public List<Object> GetDialogData()
        {
            List<Object> lstData = new List<Object>();
            return lstData;
        }

        public void SetDialogData(List<Object> lstData)
        {
        }
        #endregion
    }
}
