using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using TalriTiaNiVisa;
using Xunit;

namespace GsgStudio.Tests.TalriTiaNiVisa
{
    // Runs on the VISA stand-in (stubs/NiVisa), which lists the resources of VISA_STUB_RESOURCES.
    public class NiVisaTests
    {
        private readonly NiVisaManager manager = new NiVisaManager();

        public NiVisaTests()
        {
            Assert.True(manager.Initialize());
        }

        [Fact]
        public void FindListsTheInstrumentsOfTheSetting()
        {
            Environment.SetEnvironmentVariable("VISA_STUB_RESOURCES",
                "TCPIP0::127.0.0.1::5025::SOCKET;TCPIP0::localhost::inst0::INSTR;ASRL1::INSTR");

            // The expression the connection manager searches with.
            Assert.Equal(new[] { "TCPIP0::localhost::inst0::INSTR" }, manager.Find("(GPIB|USB|TCPIP)?*INSTR"));
        }

        [Fact]
        public void SessionOpensTheResourceAndQueriesIdn()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task server = Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    var reader = new StreamReader(client.GetStream());
                    var writer = new StreamWriter(client.GetStream()) { NewLine = "\n", AutoFlush = true };
                    if (reader.ReadLine() == "*IDN?")
                        writer.WriteLine("MAKER,GSG-64,1234567,V1");
                }
            });
            string rsrc = string.Format("TCPIP0::127.0.0.1::{0}::SOCKET", ((IPEndPoint)listener.LocalEndpoint).Port);
            Environment.SetEnvironmentVariable("VISA_STUB_RESOURCES", rsrc);
            var session = new NiVisaSession();

            session.Open(manager.Find("?*SOCKET")[0], NiVisaSession.AccessModes.NoLock, 2000);
            session.WriteString("*IDN?");

            Assert.Equal("MAKER,GSG-64,1234567,V1\n", session.ReadString());
            Assert.Equal(2000u, session.GetTimeout());
            session.Close();
            server.Wait();
            listener.Stop();
        }

        [Fact]
        public void ReadWithoutAnswerTimesOut()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var session = new NiVisaSession();
            session.Open(string.Format("TCPIP0::127.0.0.1::{0}::SOCKET", ((IPEndPoint)listener.LocalEndpoint).Port),
                NiVisaSession.AccessModes.NoLock, 2000);
            session.SetTimeout(100);

            var ex = Assert.Throws<NiVisaReadException>(() => session.ReadString());
            Assert.Equal(NiVisaException.ViErrorTimeOut, ex.ErrorCode);
            session.Close();
            listener.Stop();
        }

        [Fact]
        public void RefusedConnectionThrowsOpenExceptionWithStatus()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string rsrc = string.Format("TCPIP0::127.0.0.1::{0}::SOCKET", port);

            var ex = Assert.Throws<NiVisaOpenException>(() =>
                new NiVisaSession().Open(rsrc, NiVisaSession.AccessModes.NoLock, 2000));
            Assert.Equal(NiVisaException.ViErrorRsrcNotFound, ex.ErrorCode);
            Assert.StartsWith(rsrc + ", ErrCode: 0xBFFF0011, ErrDesc: ", ex.Message);
        }
    }
}
