using WelleVia.Remote;
using WelleVia.Remote.Device.Core;
using WelleVia.Remote.Utils;
using Xunit;

namespace GsgStudio.Tests.WelleViaRemote
{
    [Collection(RemoteTestCollection.Name)]
    public class EmulatorDeviceTests
    {
        [Fact]
        public void FactoryWithEmulatorOnGivesEmulatedDevice()
        {
            EmulatorSetup.Use(true);

            IDevice device = RemoteClassFactory.CreateDevice();
            device.Connect("TCPIP0::127.0.0.1::INSTR", 1000);

            Assert.Equal("DeviceEmul", device.GetType().Name);
            Assert.Equal("OBNEVEL,GSG-Emu,1234567,V0.0.1,32 L2 L5", device.QueryString("*IDN?"));
            Assert.Equal("GSG-EMU", device.Version.Model);
            // An empty error queue: the check passes.
            ErrorsChecker.CheckSystErr(device);
        }
    }
}
