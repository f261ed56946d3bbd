using WelleVia.Exceptions;
using WelleVia.Remote.Device.Core;
using WelleVia.Remote.Utils;
using Xunit;

namespace GsgStudio.Tests.WelleViaRemote
{
    [Collection(RemoteTestCollection.Name)]
    public class ErrorsCheckerTests
    {
        [Fact]
        public void ReportedErrorsAreThrownAndTheQueueIsDrained()
        {
            EmulatorSetup.Use(false);
            using (var instrument = new LoopbackScpiInstrument())
            {
                instrument.Errors.Enqueue("-113,\"Undefined header\"");
                instrument.Errors.Enqueue("-222,\"Data out of range\"");
                var unit = new GsgUnit("RAW::127.0.0.1");
                unit.Connect(2000);

                var error = Assert.Throws<DevSystErrException>(() => ErrorsChecker.CheckSystErr(unit.Device));
                ErrorsChecker.CheckSystErr(unit.Device);
                unit.Disconnect();

                Assert.Equal("-113,\"Undefined header\"" + System.Environment.NewLine + "-222,\"Data out of range\"", error.ErrorsText);
            }
        }
    }
}
