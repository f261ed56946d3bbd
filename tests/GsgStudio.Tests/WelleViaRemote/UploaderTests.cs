using System.Collections.Generic;
using System.IO;
using WelleVia.Editors.Scenario;
using WelleVia.Remote.Uploader;
using Xunit;

namespace GsgStudio.Tests.WelleViaRemote
{
    [Collection(RemoteTestCollection.Name)]
    public class UploaderTests
    {
        [Fact]
        public void ScenarioIsCopiedIntoTheEmulatorFileSystem()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string fsRoot = Path.Combine(dir, "FsRoot");
            Directory.CreateDirectory(Path.Combine(fsRoot, "scenarios"));
            string scenario = Path.Combine(dir, "drive.scen");
            Assert.True(new ScenParamsManager().Save(scenario));
            EmulatorSetup.Use(true, fsRoot);

            var upload = new UploadManager(1000)
            {
                SourcePath = scenario,
                Rsrcs = new List<string> { "TCPIP0::127.0.0.1::INSTR" },
                SelectScenarioAfterUpload = true
            };
            // A cancel from an earlier run does not cancel this one.
            upload.Cancel();
            upload.Start();
            upload.Wait();

            Assert.Null(upload.GetException());
            Assert.Equal(File.ReadAllBytes(scenario), File.ReadAllBytes(Path.Combine(fsRoot, "scenarios", "drive.scen")));
            Directory.Delete(dir, true);
        }
    }
}
