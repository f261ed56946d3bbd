using System.IO;
using System.Windows.Forms;
using GsgStudio.Tests.WelleViaRemote;
using GsgUi.Remote.Uploader;
using TalriTiaAppUtilities.Translation;
using WelleVia.Editors.Scenario;
using WelleVia.Remote;
using WelleVia.Remote.Connection;
using Xunit;

namespace GsgStudio.Tests.GsgUiRemote
{
    [Collection(RemoteTestCollection.Name)]
    public class UploaderTests
    {
        [Fact]
        public void UploaderCopiesTheScenarioToTheEmulatorFileSystem()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string fsRoot = Path.Combine(dir, "FsRoot");
            Directory.CreateDirectory(Path.Combine(fsRoot, "scenarios"));
            string scenario = Path.Combine(dir, "drive.scen");
            Assert.True(new ScenParamsManager().Save(scenario));

            using (var utils = new WindowTestUtils(fsRoot))
            {
                const string address = "TCPIP0::127.0.0.1::INSTR";
                var manager = RemoteClassFactory.GetConnectionManager();
                manager.Add(new ConnectionInfo("emulator", address));
                manager.Select(address, true);

                using (var form = new FormUploader(scenario))
                {
                    form.Show();
                    var list = WindowTestUtils.Find<ListView>(form, "listView");
                    Assert.Equal(address, list.Items[0].SubItems[4].Text);

                    WindowTestUtils.Find<Button>(form, "buttonStart").PerformClick();
                    // The success message box closes the run.
                    Assert.True(WindowTestUtils.PumpUntil(() => utils.ClosedMessageBoxes > 0));

                    Assert.Equal(CommonTranslation.StatusSuccessfully(), list.Items[0].SubItems[2].Text);
                    Assert.StartsWith("OBNEVEL,GSG-Emu,1234567", list.Items[0].SubItems[3].Text);
                }
            }
            Assert.Equal(File.ReadAllBytes(scenario), File.ReadAllBytes(Path.Combine(fsRoot, "scenarios", "drive.scen")));
            Directory.Delete(dir, true);
        }
    }
}
