using System.Linq;
using WelleVia.Remote;
using WelleVia.Remote.Connection;
using WelleVia.Utils.Settings;
using Xunit;

namespace GsgStudio.Tests.WelleViaRemote
{
    [Collection(RemoteTestCollection.Name)]
    public class ConnectionInfoTests
    {
        [Fact]
        public void ConnectionsSurviveTheSettingsRoundTrip()
        {
            EmulatorSetup.Use(true);
            RemoteClassFactory.UnInitialize();
            AppSettings.Remote.Connections.Value = string.Empty;
            RemoteClassFactory.Initialize();
            IConnectionManager manager = RemoteClassFactory.GetConnectionManager();
            manager.Add(new ConnectionInfo("Bench", "RAW::127.0.0.1"));
            manager.Add(new ConnectionInfo("Lab", "USB0::0x1234::0x5678::0123456789::INSTR"));
            manager.SetActiveConnection("USB0::0x1234::0x5678::0123456789::INSTR");

            // UnInitialize saves the list to the settings, Initialize reads it back.
            RemoteClassFactory.UnInitialize();
            RemoteClassFactory.Initialize();
            var list = RemoteClassFactory.GetConnectionManager().GetList(false);
            RemoteClassFactory.UnInitialize();

            Assert.Equal(new[] { "Bench", "Lab" }, list.Select(c => c.GetName()).OrderBy(n => n));
            Assert.Equal("RAW::127.0.0.1", list.Single(c => c.GetName() == "Bench").GetAddress());
            Assert.Equal("Lab", list.Single(c => c.IsActive()).GetName());
        }

        [Fact]
        public void AddressesAreClassifiedByTheirPrefix()
        {
            string remote;
            Assert.Equal(AddressType.Raw, ConnectionInfo.GetAddressPath("RAW::127.0.0.1", out remote));
            Assert.Equal("127.0.0.1", remote);
            Assert.Equal(AddressType.Tcp, ConnectionInfo.GetAddressType("TCPIP0::127.0.0.1::INSTR"));
            Assert.Equal(AddressType.Usb, ConnectionInfo.GetAddressType("USB0::0x1234::0x5678::0123456789::INSTR"));
            Assert.Equal(AddressType.Gpib, ConnectionInfo.GetAddressType("GPIB0::1::0::INSTR"));
            Assert.Equal(AddressType.Undefined, ConnectionInfo.GetAddressType("ASRL1::INSTR"));
            Assert.Equal("TCPIP0::localhost::INSTR", ConnectionInfo.FormatAddress(" localhost ", isSerial: false));
        }
    }
}
