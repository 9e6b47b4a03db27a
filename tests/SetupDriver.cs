/*
 * Drives a setup host window through its wizard pages for tests. The constructor sets the upgrade,
 * modify and repair flags and configuration index 0, builds the window over the engine, starts a
 * 50 ms timer and shows the window. Next and Back press the buttons and then pump the message
 * loop, so the new page is in place before PageName is read. Timer ticks run on the UI thread
 * during those pumps; each tick closes message boxes and appends their text to Messages in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cyleno.Controls;
using VmBRSetup;
using VmBRSetupHost;
using VmSetupWizardTypes.Interfaces;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VmBRSetup.Tests
{
    /// <summary>
    /// Runs the start's window on a fresh engine, presses its buttons, and closes and records every
    /// message box it shows.
    /// </summary>
    internal sealed class SetupDriver : IDisposable
    {
        public readonly VmHostSetupConfiguration Configuration = new VmHostSetupConfiguration();
        public readonly VmHostSettings Settings = new VmHostSettings();
        public readonly VmBRDialogEngine Engine = new VmBRDialogEngine();
        public readonly List<string> Messages = new List<string>();
        public readonly VmHostWindow Window;
        private readonly Timer m_timerMessageBoxes = new Timer();

        public SetupDriver(bool bUpgrade = false, bool bModify = false, bool bRepair = false, bool bCatalog = true)
        {
            Configuration.Upgrade = bUpgrade;
            Configuration.Modify = bModify;
            Configuration.Repair = bRepair;
            Configuration[0] = bCatalog;
            Window = new VmHostWindow(Engine, Configuration, Settings);
            m_timerMessageBoxes.Interval = 50;
            m_timerMessageBoxes.Tick += CloseMessageBoxes;
            // The timer starts before Show, so a box raised while the window first loads is also
            // caught by the DoEvents below.
            m_timerMessageBoxes.Start();
            Window.Show();
            Application.DoEvents();
        }

        public string PageName
        {
            // The current page is taken to be the wizard's first child control.
            get { return Find<Wizard>("wizard").Controls[0].Name; }
        }

        public T Find<T>(string strName) where T : Control
        {
            // Searches all nested controls. Single throws unless exactly one control has this
            // name, and the cast throws on a wrong type.
            return (T)Window.Controls.Find(strName, true).Single();
        }

        public void Next()
        {
            Find<Button>("btnNext").PerformClick();
            Application.DoEvents();
        }

        public void Back()
        {
            Find<Button>("btnBack").PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Presses Next until the page strPageName shows; fails where a page does not let go.
        /// </summary>
        public void GoTo(string strPageName)
        {
            while (PageName != strPageName)
            {
                string strFrom = PageName;
                Next();
                // When Next leaves the page unchanged, the test fails here instead of looping
                // forever, including at the last page.
                Assert.NotEqual(strFrom, PageName);
            }
        }

        public ICustomDialog Page(Type typePage)
        {
            // Matches the exact runtime type only, so a subclass of typePage is not found. Pages
            // without a dialog are skipped.
            return Engine.GetWizardPagesList().Single(pageInfo => pageInfo.CustomDialog != null && pageInfo.CustomDialog.GetType() == typePage).CustomDialog;
        }

        private void CloseMessageBoxes(object sender, EventArgs e)
        {
            // The open forms are copied first, because closing a form while enumerating the live
            // collection would change it.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                FieldInfo fieldText = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (fieldText != null)
                {
                    Messages.Add((string)fieldText.GetValue(form));
                    form.Close();
                }
            }
        }

        public void Dispose()
        {
            // Stopped first so that no tick handles forms during disposal and the final pump.
            m_timerMessageBoxes.Stop();
            Window.Dispose();
            Application.DoEvents();
        }
    }
}
