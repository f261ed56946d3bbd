/*
 * Reads NMEA text from a serial port and can cold-restart the receiver through a plugin supplied
 * after construction. ReadNmea takes everything buffered on the data port, can copy it as bytes to
 * a raw stream, and feeds the text to one shared line extractor that also applies the regex
 * filters set by SetDataFilters. Because that extractor is reused across reads, Flush resets it
 * together with the port buffers. ColdRestart sends over the dedicated port when one was given,
 * otherwise over the data port, and needs a plugin set first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text.RegularExpressions;

using TalriTiaNmea.Services.Messages;


namespace WelleVia.Remote.Receiver
{
    public class GeneralReceiver : IReceiver
    {
        public GeneralReceiver(SerialPort port, SerialPort dedicatedColdStartPort)
        {
            // Only the data port is required; a null dedicated port means cold restart goes over
            // the data port.
            if (port == null)
                throw new ArgumentNullException("Port can't be null");
            nmeaPort = port;
            this.dedicatedColdStartPort = dedicatedColdStartPort;
        }

        /// <summary>
        /// Configuring receiver routine.
        /// </summary>
        private class ConfigPlugins
        {
            /// <summary>
            /// Null means no restart routine is set, which is what ColdRestartSupported reports.
            /// </summary>
            public IReceiverColdRestartPlugin ColdRestart { get; set; }
        }

        //Ports
        private SerialPort nmeaPort;
        private SerialPort dedicatedColdStartPort;

        // config
        private ConfigPlugins receiverConfigPlugins = new ConfigPlugins();
        private NmeaLinesExtractor nmeaExtractor = new NmeaLinesExtractor();

        /// <summary>
        /// Checks IsOpen first so repeated calls with the same value do nothing instead of
        /// reopening or reclosing the port.
        /// </summary>
        public void SetConnected(bool connected)
        {
            if (!connected)
            {
                if (nmeaPort.IsOpen)
                    nmeaPort.Close();
            }
            else
            {
                if (!nmeaPort.IsOpen)
                    nmeaPort.Open();
            }
        }

        public bool ColdRestartSupported
        {
            get { return receiverConfigPlugins.ColdRestart != null; }
        }

        public void SetColdRestarter(IReceiverColdRestartPlugin coldRestartPlugin)
        {
            this.receiverConfigPlugins.ColdRestart = coldRestartPlugin;
        }

        public void SetDataFilters(Regex includePattern, Regex excludePattern)
        {
            nmeaExtractor.SetIncludePattern(includePattern);
            nmeaExtractor.SetExcludePattern(excludePattern);
        }

        public void ColdRestart()
        {
            SerialPort coldRestartPort = nmeaPort;
            // The dedicated port is opened only for the restart and closed again once the plugin
            // returns.
            if (dedicatedColdStartPort != null) // dedicated port (open when needed)
            {
                coldRestartPort = dedicatedColdStartPort;
                if (!dedicatedColdStartPort.IsOpen)
                    dedicatedColdStartPort.Open();
            }
            //restart

            if (receiverConfigPlugins.ColdRestart != null)
            {
                // The plugin gets whichever port was chosen above and does all the restart I/O
                // itself.
                receiverConfigPlugins.ColdRestart.Invoke(coldRestartPort);
            }
            else
                throw new NotSupportedException("Cold start not supported for general (unknown) receiver");

            if (dedicatedColdStartPort != null && dedicatedColdStartPort.IsOpen)
                dedicatedColdStartPort.Close();
        }

        /// <summary>
        /// Clears the port's buffers and the extractor's state so later reads do not complete
        /// sentences begun before the flush.
        /// </summary>
        public void Flush()
        {
            nmeaPort.BaseStream.Flush();
            nmeaPort.DiscardInBuffer();
            nmeaPort.DiscardOutBuffer();
            nmeaExtractor.Reset();
        }

        /// <summary>
        /// Returns an empty list when nothing was buffered or nothing complete passed the filters.
        /// </summary>
        public IList<string> ReadNmea(Stream rawDataStreamToWrite = null)
        {
            List<string> result = new List<string>();

            //read all
            string readText = nmeaPort.ReadExisting();


            //call stream
            if (rawDataStreamToWrite != null)
            {
                // The raw copy is taken before filtering and is re-encoded with the port's own
                // encoding.
                byte[] data = nmeaPort.Encoding.GetBytes(readText);
                rawDataStreamToWrite.Write(data, 0, data.Length);
            }

            // fetch readings
            if (!string.IsNullOrEmpty(readText))
                nmeaExtractor.Feed(readText, result);

            return result;
        }
    }
}
