using System.Collections.Generic;
using System.IO;
using System.Threading;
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

        [Fact]
        public void UnitIsReachedAfterAHolderOfItsLockEndedWithoutReleasingIt()
        {
            var first = new GsgUnit(unit.Resource);
            first.Connect(3000);
            // The unit's lock is named after its serial number, ST000001.
            var holder = new Thread(() => new Mutex(false, "GSG_ST000001").WaitOne());
            holder.Start();
            holder.Join();

            var second = new GsgUnit(unit.Resource);
            second.Connect(3000);
            Assert.Equal("GSG-STUB", second.Model);
            second.Disconnect();
            first.Disconnect();
        }

        [Fact]
        public void UploadCanceledBeforeTheScenarioFileLeavesTheSelectedScenario()
        {
            unit.SelectScenario("selected.scen");
            // An earlier copy of the scenario is on the unit; the new one comes with a trajectory.
            Assert.True(new ScenParamsManager().Save(Path.Combine(unit.Root, "scenarios", "resent.scen")));
            string dir = Path.Combine(unit.Root, "resend");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "route.nmea"), "$GPGGA,120000.00,5530.000,N,03715.000,E,1,08,1.0,150.0,M,0.0,M,,*5C\r\n");
            var scenParams = new ScenParamsManager();
            scenParams.TrajUser.StringToValue("route.nmea");
            string scenario = Path.Combine(dir, "resent.scen");
            Assert.True(scenParams.Save(scenario));

            var upload = new UploadManager(3000)
            {
                SourcePath = scenario,
                Rsrcs = new List<string> { unit.Resource },
                SelectScenarioAfterUpload = true
            };
            // Canceled once the trajectory, written first, is on the unit.
            upload.SubTaskProgressChanged += (rsrc, value) => upload.Cancel();
            upload.Start();
            upload.Wait();

            Assert.Null(upload.GetException());
            var gsg = new GsgUnit(unit.Resource);
            gsg.Connect(3000);
            Assert.Equal("selected.scen", gsg.GetSelectedScenarioFileNameWithExt());
            gsg.Disconnect();
        }
    }
}
