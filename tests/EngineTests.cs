/*
 * Checks the layout the engine builds when a driver starts. There are fourteen slots, in which
 * predefined host dialogs and the package's own pages interleave, and a list of dialog names with
 * their product indices.
 */
using System.Linq;
using VmBRSetup.Dialogs;
using VmSetupWizardTypes.Enums;
using Xunit;

namespace VmBRSetup.Tests
{
    public class EngineTests
    {
        [Fact]
        public void InitializeLaysOutFourteenSlotsAndNamesThePackageDialogs()
        {
            using (SetupDriver driver = new SetupDriver())
            {
                var lstPages = driver.Engine.GetWizardPagesList();
                Assert.Equal(14, lstPages.Count);
                // Slots 1, 2, 3, 5, 6 and 12 hold predefined dialogs, and the other eight slots
                // hold the package's pages in wizard order.
                Assert.Equal(new VmPredefinedDialog?[] { VmPredefinedDialog.Setup_Eula, VmPredefinedDialog.Setup_Prereq, VmPredefinedDialog.Setup_Progress,
                                                         VmPredefinedDialog.Setup_License, VmPredefinedDialog.Setup_Modify, VmPredefinedDialog.Setup_Repair },
                             new[] { 1, 2, 3, 5, 6, 12 }.Select(i => lstPages[i].PredefinedDialog));
                Assert.Equal(new[] { typeof(VmBRDialog_Welcome), typeof(VmBRDialog_LicPath), typeof(VmBRDialog_Credential), typeof(VmBRDialog_Sql),
                                     typeof(VmBRDialog_PortConfig), typeof(VmBRDialog_DirInfo), typeof(VmBRDialog_ReadyToInstall), typeof(VmBRDialog_Finished) },
                             new[] { 0, 4, 7, 8, 9, 10, 11, 13 }.Select(i => lstPages[i].CustomDialog.GetType()));

                // Each entry reads as a dialog name, a space and its product index.
                Assert.Equal(new[] { "VBR_License 1", "VBR_CredUI 1", "VBR_SQLSettings 1", "VBRC_CatalogParams 0" },
                             driver.Engine.GetDialogList().Select(dialog => dialog.Name + " " + dialog.ProductIndex));
            }
        }
    }
}
