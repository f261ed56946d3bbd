using WelleVia.Remote.Connection;

namespace WelleVia.Remote.Device.Core
{
    /// <summary>
    /// Gsg device interface. Encapsulates low-level communication
    /// with a Gsg device. 
    /// All methods are thread-safe: several threads can use them
    /// concurrently without conflict or blocking other threads.
    /// Not-connected state is protected in terms of access
    /// (connection doesn't have any effect for interface's consumers).
    /// Actually communication with hardware is subject for blocking.
    /// </summary>
    internal class DeviceWrapper : IDevice
    {
        /// <summary>
        /// Null when not connected; every member except IsConnected and Disconnect throws in that
        /// case.
        /// </summary>
        private IDevice device;

        #region Properties
        /// <summary>
        /// Device parameters. It's avaiable only after connection.
        /// </summary>
        public GsgVersion Version
        {
            get
            {
                // A plain Exception is thrown rather than a device-specific type, so callers can
                // only catch Exception.
                if (device == null) throw new System.Exception("Can'get version when not connected");
                return device.Version;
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
        /// <exception cref="System.Exception"/>
        public void WriteBytes(byte[] data, long length)
        {
            if (device == null) throw new System.Exception("Can't write bytes when not connected");
            device.WriteBytes(data, length);
        }

        /// <summary>
        /// Writes string to the device.
        /// </summary>
        /// <exception cref="ArgumentNullException">str is null</exception>
        /// <exception cref="GsgUnitIoErrorException"/>  
        /// <exception cref="System.Exception"/>
        public void WriteString(string str)
        {
            if (device == null) throw new System.Exception("Can't write string when not connected");
            device.WriteString(str);
        }

        public IDeviceDirectReadWrite GetDirectReadWrite()
        {
            if (device == null) throw new System.Exception("Can't get direct read-write access when not connected");
            return device.GetDirectReadWrite();
        }

        /// <summary>
        /// Connect Gsg device.
        /// </summary>
        /// <param name="resourceStr">Device address, as returned by Gsg Discovery.</param>
        /// <param name="timeout">Default timeout for Get and Query operations, in milliseconds.<param>
        /// <exception cref="NationalInstruments.VisaNS.VisaException"/> 
        /// <exception cref="System.Exception"/>
        public void Connect(string resourceStr, int timeout)
        {
            // The concrete device is chosen by address type: raw addresses use the socket class,
            // all others DeviceUnit.
            if (ConnectionInfo.GetAddressType(resourceStr) == AddressType.Raw)
            {
                // A new device replaces the current one without disconnecting it first.
                device = new DeviceRawScpi();
            }
            else
            {
                device = new DeviceUnit();
            }

            // If connect throws, the field still holds the new device, so IsConnected then depends
            // on that device's own state.
            device.Connect(resourceStr, timeout);
        }

        /// <summary>
        /// Set timeout for write and read operations.
        /// </summary>
        /// <param name="timeout">Timeout in msec.</param>
        /// <exception cref="NationalInstruments.VisaNS.VisaException"/>
        /// <exception cref="System.Exception"/>
        public void SetTimeout(int timeout)
        {
            if (device == null) throw new System.Exception("Can't set timeout when not connected");
            device.SetTimeout(timeout);
        }

        /// <summary>
        /// Retrieves the timeout for Get and Query operations currently in effect, in milliseconds.
        /// </summary>
        /// <exception cref="System.Exception"/>
        public int GetTimeout()
        {
            if (device == null) throw new System.Exception("Can't get timeout when not connected");
            return device.GetTimeout();
        }

        /// <summary>
        /// Check if connected to Gsg.
        /// </summary>
        public bool IsConnected()
        {
            // Both checks are needed: the field can be set while the inner device is not
            // connected.
            return device != null && device.IsConnected();
        }

        /// <summary>
        /// Disconnect from Gsg device.
        /// </summary>
        public void Disconnect()
        {
            if (device != null)
            {
                device.Disconnect();
                // The field is cleared after the inner disconnect, so a throwing disconnect leaves
                // the device in place.
                device = null;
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
        /// <exception cref="System.Exception"/>
        public string GetResource()
        {
            if (device == null) throw new System.Exception("Can't get resource string when not connected");
            return device.GetResource();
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
        /// <exception cref="System.Exception"/>
        public string QueryString(string query, bool multilineResponse = false)
        {
            if (device == null) throw new System.Exception("Can't query string when not connected");
            return device.QueryString(query, multilineResponse);
        }

        #endregion //Public methods
    }
}
