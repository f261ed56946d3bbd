/*
 * Forwards recorder text to a serial port that is opened in the constructor. Text is written as is
 * or, in hex mode, decoded from a hex string into bytes first. Failures while opening or writing
 * are rethrown as port exceptions. Shutdown or Dispose closes and releases the port, after which
 * Send throws.
 */
using System;
using System.IO.Ports;
using System.Text;
using TalriTiaAppUtilities.Converters;
using TalriTiaAppUtilities.ComPort;

namespace WelleVia.Remote.Recorder
{
    public class ComPortSink : IRecordSink
    {
        private void DoInitComPort()
        {
            try
            {
                this.redirectSerialPort = new SerialPort(this.redirectSerialPortName);
                // Code page 28591 is ISO-8859-1, which maps each character from 0 to 255 to a
                // single byte, so text bytes pass through unchanged.
                this.redirectSerialPort.Encoding = Encoding.GetEncoding(28591);// Use extended ASCII
                // In milliseconds: a write blocked for 2.5 s throws, and Send rethrows that as a
                // write error.
                this.redirectSerialPort.WriteTimeout = 2500;
                this.redirectSerialPortSettings.Apply(this.redirectSerialPort);
                this.redirectSerialPort.Open();
            }
            catch (UnauthorizedAccessException ex)
            {
                // Only access denial, such as a port held by another process, is converted to a
                // busy error. The port object is released first; other open failures propagate as
                // they are.
                Shutdown();
                throw ComPortException.CreateComPortBusyException(this.redirectSerialPortName, ex);
            }
        }

        #region IRecordSink Members

        /// <summary>
        /// Throws if the constructor did not open the port or if Shutdown has run. All write errors
        /// are wrapped with the port name.
        /// </summary>
        public void Send(string textData)
        {
            if (this.redirectSerialPort == null)
            {
                throw new Exception("ComPortSink must be initialized");
            }
            try
            {
                if (this.isRedirectSerialPort_AsciiToHexEnabled)
                {
                    // In hex mode the text must be a hex string; for example, "0A1B" is written as
                    // two bytes.
                    var textBytes = HexConverter.HexStringToByteArray(textData);
                    this.redirectSerialPort.Write(textBytes, 0, textBytes.Length);
                }
                else
                {
                    this.redirectSerialPort.Write(textData);
                }
            }
            catch (Exception ex)
            {
                throw ComPortException.CreateComPortWriteError(this.redirectSerialPort.PortName, ex);
            }
        }

        public void Process()
        {
            // do nothing
        }

        #endregion

        #region Dispose

        public void Dispose()
        {
            if (this.redirectSerialPort != null)
            {
                Shutdown();
            }
        }

        /// <summary>
        /// Nulling the field makes repeated calls no-ops and makes any later Send throw.
        /// </summary>
        public void Shutdown()
        {
            if (this.redirectSerialPort != null)
            {
                this.redirectSerialPort.Close();
                this.redirectSerialPort.Dispose();
                this.redirectSerialPort = null;
            }
        }

        #endregion

        #region Local fields

        private readonly ComPortSettings redirectSerialPortSettings;

        private SerialPort redirectSerialPort;
        private readonly bool isRedirectSerialPort_AsciiToHexEnabled;
        private readonly string redirectSerialPortName = string.Empty;

        #endregion

        #region Constructor

        public ComPortSink(string comPort, ComPortSettings portSettings, bool asciiToHexEnabled = false)
        {
            this.redirectSerialPortName = comPort;
            // The sink keeps its own clone of the settings and applies that clone when it opens
            // the port.
            this.redirectSerialPortSettings = portSettings.Clone();

            this.isRedirectSerialPort_AsciiToHexEnabled = asciiToHexEnabled;

            DoInitComPort();
        }

        #endregion
    }
}
