using System.Collections.Generic;
using System.IO;
using WelleVia.Editors.Scenario;
using WelleVia.Remote.Device.Core;
using WelleVia.Remote.Uploader;
using Xunit;

namespace GsgStudio.Tests.DeviceTools
{
    [Collection(DeviceToolsCollection.Name)]
    public class UploaderTests
    {
        private readonly UnitStub unit;

        public UploaderTests(UnitStub unit)
        {
            this.unit = unit;
        }

        [Fact]
        public void UploaderUploadsAScenarioAndSelectsIt()
        {
            unit.StopScenario();
            string scenario = Path.Combine(unit.Root, "uploaded.scen");
            Assert.True(new ScenParamsManager().Save(scenario));

            var upload = new UploadManager(3000)
            {
                SourcePath = scenario,
                Rsrcs = new List<string> { unit.Resource },
                SelectScenarioAfterUpload = true
            };
            upload.Start();
            upload.Wait();

            Assert.Null(upload.GetException());
            Assert.Equal(File.ReadAllBytes(scenario), File.ReadAllBytes(Path.Combine(unit.Root, "scenarios", "uploaded.scen")));
            var gsg = new GsgUnit(unit.Resource);
            gsg.Connect(3000);
            Assert.Equal("uploaded.scen", gsg.GetSelectedScenarioFileNameWithExt());
            gsg.Disconnect();
        }
    }
}
