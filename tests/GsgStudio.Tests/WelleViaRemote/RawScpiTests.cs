using WelleVia.Remote.Device.Core;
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
    }
}
