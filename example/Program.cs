using System;
using System.Windows.Forms;
using VmBRSetup;

namespace VmBRSetupHost
{
    /// <summary>
    /// The start: a short program that does what the setup host does for VmBRDialogEngine. The
    /// host itself is not here.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main()
        {
            Application.EnableVisualStyles();
            VmBRDialogEngine dialogEngine = new VmBRDialogEngine();
            if (!dialogEngine.LaunchCondition())
            {
                return 1;
            }
            Application.Run(new VmHostWindow(dialogEngine, new VmHostSetupConfiguration(), new VmHostSettings()));
            return 0;
        }
    }
}
