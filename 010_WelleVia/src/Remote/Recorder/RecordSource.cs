using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;

using TalriTiaAppUtilities.ComPort;
using TalriTiaAppUtilities.Converters;
using TalriTiaNmea.Services.Messages;


namespace WelleVia.Remote.Recorder
{
    /// <summary>
    /// Base for sources that write data to an optional stream, forward it to an optional serial
    /// port and raise it to the UI. Stop only sets a flag that Record polls.
    /// </summary>
    public abstract class RecordSource
    {
        public delegate void DataReceivedDelegate(string data);

        public delegate void StateChangedDelegate(RecordSource2.AcquireState newState);

        public delegate void DataReceivedInChunksDelegate(IList<string> dataChunks);

        private string redirectSerialPortName = string.Empty;

        private List<string> downloadedFiles = new List<string>();

        public event StateChangedDelegate StateChanged;

        [Obsolete]
        public event DataReceivedDelegate DataReceived;
        public event DataReceivedInChunksDelegate DataChunksReceived;
        public event DataReceivedDelegate RsgDataReceived;

        protected bool stopFlag;
        protected RecordSource2.AcquireState acquireState;

        private SerialPort redirectSerialPort;
        private ComPortSettings redirectSerialPortSettings;
        protected bool isRedirectSerialPort_AsciiToHexEnabled;

        public abstract void Record(StreamWriter output = null, string outputPath = null,
            StreamWriter extOutput = null);

        /// <summary>
        /// Destructor
        /// </summary>
        ~RecordSource()
        {
            // Runs on the finalizer thread, so the serial port is released even if nobody stopped
            // the redirect.
            StopRedirectOutputToSerialPort();
        }

        public List<string> GetListOfDownloadedFiles()
        {
            return downloadedFiles;
        }

        public void ClearListOfDownloadedFiles()
        {
            downloadedFiles.Clear();
        }

        /// <summary>
        /// Replaces the list rather than copying it, so callers holding the previous list do not
        /// see later changes.
        /// </summary>
        protected void SetListOfDownloadedFiles(List<string> files)
        {
            downloadedFiles = files;
        }

        public void Stop()
        {
            stopFlag = true;
        }

        public bool IsStopped()
        {
            return stopFlag;
        }

        /// <summary>
        /// Raises StateChanged only on a real change; setting the same state twice fires nothing.
        /// </summary>
        protected void SetState(RecordSource2.AcquireState newState)
        {
            if (acquireState == newState)
                return;
            acquireState = newState;

            // post new state
            if (StateChanged != null)
            {
                StateChanged(acquireState);
            }
        }

        /// <summary>
        /// Writes data (text). If there are output, would write to it as well. Rethrows Exception when writing possible
        /// </summary>
        /// <param name="data"></param>
        /// <param name="output"></param>
        protected void WriteData(string data, StreamWriter output = null)
        {
            // A failing file write is rethrown as its own exception type, and in that case the
            // serial port is not written for this data.
            if (output != null)
            {
                try
                {
                    output.Write(data);
                }
                catch (Exception e)
                {
                    throw OutputFileWriteErrorRecordException.CreateOutputStreamWriteError(e);
                }
            }

            if (redirectSerialPort != null)
            {
                try
                {
                    // In this mode data must be a hex string; its decoded bytes are written, not
                    // the text.
                    if (isRedirectSerialPort_AsciiToHexEnabled)
                    {
                        byte[] asciiBytes = HexConverter.HexStringToByteArray(data);
                        redirectSerialPort.Write(asciiBytes, 0, asciiBytes.Length);
                    }
                    else
                    {
                        redirectSerialPort.Write(data);
                    }
                }
                catch (Exception e)
                {
                    throw ComPortException.CreateComPortWriteError(redirectSerialPort.PortName, e);
                }
            }
        }

        /// <summary>
        /// Chunk subscribers get the list as is; the obsolete single-string event gets the chunks
        /// joined into one string.
        /// </summary>
        protected void SendStringToUi(IList<string> dataChunks)
        {
            if (DataChunksReceived != null)
            {
                DataChunksReceived(dataChunks);
            }

            if (DataReceived != null)
            {
                DataReceived(NmeaLinesExtractor.JoinNmeaStrings(dataChunks));
            }
        }

        protected void SendRsgStringToUi(string data)
        {
            if (RsgDataReceived != null)
            {
                RsgDataReceived(data);
            }
        }


        /// <summary>
        /// Starts writing output to UART/COMPort. Multiple ports are not allowed (remote device supports two ports: NMEA-0183/Binary Streams). Therefore
        /// StopRedirectOutputToSerialPort should be called to reset. All writing operation are fire-and-forget - no error handling, no feedback. 
        /// If port is already open, does nothing.
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="portSettings"></param>
        /// <returns>false if port is busy</returns>
        public bool RedirectOutputToSerialPort(string portName, ComPortSettings portSettings)
        {
            // stop redirect (if was invoked before) and reset port settings
            StopRedirectOutputToSerialPort();

            try
            {
                // save port name for future tracking
                redirectSerialPortName = portName;

                // copy settings in case they will be destroyed by caller
                redirectSerialPortSettings = portSettings.Clone();

                // serial port from name
                redirectSerialPort = new SerialPort(portName);

                // apply port settings
                redirectSerialPortSettings.Apply(redirectSerialPort);

                //64 bytes on speed 921600, we'll need to wait ~ 0.7ms, no sense to set timeout lesser than Windows Thread Interval
                redirectSerialPort.WriteTimeout = 2500;

                //to solve "?" in sorting of automatically outputted NMEA messages compared to manually polled at backend
                redirectSerialPort.Encoding = Encoding.GetEncoding(28591);

                // try openning port. It may fail if port is busy (specific case described above:  StopRedirectOutputToSerialPort for details)
                redirectSerialPort.Open();
            }
            catch (UnauthorizedAccessException)
            {
                // Only a busy port is reported as false; other open failures propagate, and the
                // port is closed and cleared in this case.
                StopRedirectOutputToSerialPort();
                return false;
            }
            catch (Exception)
            {
                StopRedirectOutputToSerialPort();
                throw;
            }

            return true;
        }

        /// <summary>
        /// Close port if it was opened by RedirectOutputToSerialPort. Resets port settings.
        /// </summary>
        public void StopRedirectOutputToSerialPort()
        {
            if (redirectSerialPort != null)
            {
                // Name and settings are reset only if a port was open, so calling this with no
                // redirect does nothing.
                redirectSerialPort.Close();
                redirectSerialPort.Dispose();
                redirectSerialPort = null;

                redirectSerialPortName = string.Empty;
                redirectSerialPortSettings = null;
            }
        }
    }
}
