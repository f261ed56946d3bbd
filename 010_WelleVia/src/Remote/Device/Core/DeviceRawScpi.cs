using TalriTiaAppUtilities.ObnevelLog;
using WelleVia.Remote.Connection;
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WelleVia.Remote.Device.Core
{
    /// <summary>
    /// Device that talks to the unit over a raw TCP socket with newline-terminated text commands.
    /// </summary>
    internal class DeviceRawScpi : IDevice
    {
        #region Static fields

        /// <summary>
        /// The lock is static, so every instance in the process shares it and only one transfer to
        /// any unit runs at a time.
        /// </summary>
        private static readonly object realAccessLocker = new object();

        #endregion //Static fields


        private TcpClient tcpClient;
        private StreamWriter writer;
        private StreamReader reader;
        private string resource;
        private GsgVersion version = new GsgVersion();

        #region Properties

        private object accessLocker
        {
            get
            {
                return realAccessLocker;
            }
        }

        /// <summary>
        /// Device parameters. It's avaiable only after connection.
        /// </summary>
        public GsgVersion Version
        {
            get
            {
                return version;
            }
        }
        #endregion //Properties


        #region Public methods

        /// <summary>
        /// Writes exactly length bytes from buffer to the device.
        /// </summary>
        /// <exception cref="ArgumentNullException">data is null</exception>
        /// <exception cref="GsgUnitTimeoutException"/>
        /// <exception cref="GsgUnitCommunicationError"/>  
        /// 
        public void WriteBytes(byte[] data, long length)
        {
            lock (accessLocker)
            {
                DoWriteBytes(data, length);
            }
        }

        /// <summary>
        /// Writes string to the device.
        /// </summary>
        /// <exception cref="ArgumentNullException">str is null</exception>
        /// <exception cref="GsgUnitIoErrorException"/>  
        /// 
        public void WriteString(string str)
        {
            lock (accessLocker)
            {
                DoWriteString(str);
            }
        }

        public IDeviceDirectReadWrite GetDirectReadWrite()
        {
            return new DirectReadWrite(this);
        }

        /// <summary>
        /// Connect Gsg device.
        /// </summary>
        /// <param name="rsrc">Device address, as returned by Gsg Discovery.</param>
        /// <param name="timeout">Default TCP connection timeout. Actually isn't used.<param>
        /// <exception cref="NationalInstruments.VisaNS.VisaException"/> 
        public void Connect(string rsrc, int timeout)
        {
            string remoteAddress;
            // Only raw addresses are accepted here; any other address type fails at once with a
            // connection error.
            AddressType addrType = ConnectionInfo.GetAddressPath(rsrc, out remoteAddress);

            if (addrType != AddressType.Raw)
            {
                throw GsgUnitCommunicationError.CreateConnectionError(rsrc, null);
            }

            // The port is fixed at 5025 and the timeout argument is ignored.
            tcpClient = new TcpClient(remoteAddress, 5025);
            
            // UTF-8 without a byte order mark, so no preamble bytes are sent ahead of the first
            // command.
            var encoding = new UTF8Encoding(false);

            writer = new StreamWriter(tcpClient.GetStream(), encoding);
            // Commands end with a bare line feed, whatever the platform newline is.
            writer.NewLine = "\n";
            reader = new StreamReader(tcpClient.GetStream(), encoding);

            resource = rsrc;

            // Normally, Dev-File runner should be able to write
            // ~3 Mbytes in ~2 seconds. Software FS should be faster.
            tcpClient.ReceiveTimeout = 2000;
            // Both timeouts are set before the first query, so the identity request below already
            // uses them.
            tcpClient.SendTimeout = 2000;

            // Request device parameters.
            string idnRes = QueryString("*IDN?", multilineResponse: false);

            // Identity is parsed here; an identity the unit reports in a form GsgVersion rejects
            // makes Connect throw after the socket is open.
            version.Initialize(resource, idnRes);

            Log.Print(
                String.Format("Connected to the GSG unit: {0}", rsrc));
            Log.Print(
                String.Format("*IDN? returns: {0}", idnRes));
        }

        /// <summary>
        /// Set timeout for write and read operations.
        /// </summary>
        /// <param name="timeout">Timeout in msec.</param>
        public void SetTimeout(int timeout)
        {
        }

        /// <summary>
        /// Retrieves the timeout for Get and Query operations currently in effect, in milliseconds.
        /// </summary>
        public int GetTimeout()
        {
            // Always zero, matching SetTimeout, which changes nothing.
            return 0;
        }

        /// <summary>
        /// Check if connected to Gsg.
        /// </summary>
        public bool IsConnected()
        {
            // Connected means only that a client object exists; the socket state is not checked.
            return tcpClient != null;
        }

        /// <summary>
        /// Disconnect from Gsg device.
        /// </summary>
        public void Disconnect()
        {
            if (IsConnected())
            {
                tcpClient.Close();
                // Clearing the client is what makes IsConnected return false afterwards.
                tcpClient = null;

                reader = null;
                writer = null;
            }
        }

        /// <summary>
        /// Gets resource of the current connection. 
        /// Resource string is als used while connecting.
        /// </summary>
        /// <returns>
        /// Resource string, like "192.168.1.12" or "USB::0xAAAA::0xAAAA::SN000123":
        /// always concatenated in one line, without new line symbols.
        /// In case of any error, empty string is returned.
        /// </returns>
        public string GetResource()
        {
            return resource;
        }

        /// <summary>
        /// Writes an SCPI command string to a Gsg device and returns query results.
        /// </summary>
        /// <param name="query">Command to send.</param>
        /// <param name="multilineResponse">Flag of multiline response mode:
        /// "true" means response is a sequence of lines.
        /// "false" means response is a single line.
        /// In this case response string corresponds to all lines
        /// until first empty string.</param>
        /// <returns>Response in string format.</returns>
        /// <exception cref="ArgumentNullException">query string invalid</exception>
        /// <exception cref="GsgUnitCommunicationErrorException"/>
        /// 
        public string QueryString(string query, bool multilineResponse = false)
        {
            // Write and read happen under one lock, so another thread cannot get its reply mixed
            // into this one.
            lock (accessLocker)
            {
                DoWriteString(query);
                return DoReadString(multilineResponse);
            }
        }

        private void DoWriteBytes(byte[] data, long length)
        {
            var baseStream = writer.BaseStream;
            // The length is cast to int, so values over int.MaxValue do not fit.
            baseStream.Write(data, 0, (int)length);
            // Writing to the base stream bypasses the text writer buffer; the flush sends the
            // bytes now.
            baseStream.Flush();
        }

        private byte[] DoReadBytes()
        {
            return DoReadBytes(1024);
        }

        private byte[] DoReadBytes(uint size)
        {
            byte[] buf = new byte[size];

            // Reads until the requested size is filled or the stream ends; the array is trimmed to
            // the bytes actually received.
            int total = 0;
            while (total < buf.Length)
            {
                int count = reader.BaseStream.Read(buf, total, buf.Length - total);
                if (count <= 0)
                {
                    break;
                }
                total += count;
            }

            if (total < buf.Length)
            {
                Array.Resize(ref buf, total);
            }

            return buf;
        }

        private void DoWriteString(string str)
        {
            writer.WriteLine(str);
            writer.Flush();
        }

        private string DoReadString(bool multiline)
        {
            var strBuilder = new StringBuilder();

            string responseString;

            while (true)
            {
                // Reads lines until end of stream, a blank line or, in single-line mode, the first
                // line.
                responseString = reader.ReadLine();

                if (responseString == null)
                {
                    break;
                }
                else if (multiline == false)
                {
                    break;
                }
                else if (responseString == string.Empty)
                {
                    break;
                }
                else
                {
                    strBuilder.Append(responseString + "\n");
                }
            }

            // The last line read is appended too: in single-line mode this is the whole reply; at
            // end of stream a null appends nothing; a blank end line adds nothing.
            strBuilder.Append(responseString);

            return strBuilder.ToString(); ;
        }

        #endregion //Public methods

        #region DirectReadWrite.

        /// <summary>
        /// Holds the shared lock from construction to Dispose, so a caller can do several reads and
        /// writes with no other thread in between. It must be disposed on the same thread that
        /// created it.
        /// </summary>
        private class DirectReadWrite : IDeviceDirectReadWrite
        {
            private readonly DeviceRawScpi parent;

            public DirectReadWrite(DeviceRawScpi parent)
            {
                this.parent = parent;

                // The lock is taken in the constructor; leaving out Dispose keeps every other
                // device call blocked.
                Monitor.Enter(parent.accessLocker);
            }

            public void Dispose()
            {
                Monitor.Exit(parent.accessLocker);
            }

            public void WriteBytes(byte[] data, long length)
            {
                parent.DoWriteBytes(data, length);
            }

            public void WriteString(string str)
            {
                parent.DoWriteString(str);
            }

            public byte[] ReadBytes(uint size)
            {
                return parent.DoReadBytes(size);
            }

            public byte[] ReadBytes()
            {
                return parent.DoReadBytes();
            }

            public string ReadString(bool multiline = false)
            {
                return parent.DoReadString(multiline);
            }
        }

        #endregion // DirectReadWrite.
    }
}
