using System.Text;
using WelleVia.Remote.Device.Core;
using WelleVia.Remote.FileManagement;
using Xunit;

namespace GsgStudio.Tests.WelleViaRemote
{
    [Collection(RemoteTestCollection.Name)]
    public class RawScpiTests
    {
        [Fact]
        public void RawAddressTalksScpiOverTheSocket()
        {
            EmulatorSetup.Use(false);
            using (var instrument = new LoopbackScpiInstrument())
            {
                instrument.Replies["SOUR:SCEN:CONT?"] = "start";
                var unit = new GsgUnit("RAW::127.0.0.1");

                unit.Connect(2000);
                Assert.Equal("GSG-64", unit.Model);
                Assert.Equal(80301, unit.FirmwareVersion.VersionTotal);
                Assert.Equal(GsgUnit.State.ScenarioStarted, unit.CheckState());
                unit.ArmScenario();
                unit.Disconnect();

                instrument.Dispose();
                Assert.Equal(new[] { "*IDN?", "SOUR:SCEN:CONT?", "SOUR:SCEN:CONT?", "SOUR:SCEN:CONT ARM" }, instrument.Received);
            }
        }

        [Fact]
        public void RawAddressReadsALargeFileWhole()
        {
            EmulatorSetup.Use(false);
            using (var instrument = new LoopbackScpiInstrument())
            {
                // The unit's reply: "#8", the size in 8 digits, the data, then 10 closing bytes.
                string body = new string('A', 1 << 20);
                instrument.Replies["MMEM:CDIR?"] = "./";
                instrument.Replies["MMEMory:DATA? big.txt"] = "#8" + body.Length.ToString("00000000") + body + "CHECK 000";
                var manager = new FileManagerDev();
                manager.Connect("RAW::127.0.0.1", 2000);

                Assert.Equal(body, Encoding.ASCII.GetString(manager.ReadBytes("./big.txt")));
                manager.Disconnect();
            }
        }
    }
}
