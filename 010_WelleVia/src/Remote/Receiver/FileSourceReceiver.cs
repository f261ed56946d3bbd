/*
 * Replays NMEA text from a file as if it came from a receiver. Nothing is returned until the 500th
 * ReadNmea call; from then on each call reads up to 256 characters and hands them to the line
 * extractor. Connection, flush and cold restart calls do nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;

using TalriTiaNmea.Services.Messages;

namespace WelleVia.Remote.Receiver
{
    internal class FileSourceReceiver : IReceiver
    {
        private readonly string filePath;

        private StreamReader reader;

        private NmeaLinesExtractor nmeaExtractor = new NmeaLinesExtractor();

        public FileSourceReceiver(string path)
        {
            this.filePath = path;
            reader = new StreamReader(this.filePath);
        }

        public void SetConnected(bool connected)
        {
        }

        public bool ColdRestartSupported
        {
            get { return true;  }
        }
        public void ColdRestart()
        {
        }

        public void Flush()
        {
        }

        private int counter = 0;

        /// <summary>
        /// Read updated data from receiver NMEA.
        /// </summary>
        /// <param name="rawDataStreamToWrite">Optional stream where raw data from receiver should be written to</param>
        /// <returns>Received lines, empty list if nothing was received</returns>
        public IList<string> ReadNmea(Stream rawDataStreamToWrite = null)
        {
            // Counts every call; calls 1 through 499 return an empty list without touching the
            // file.
            counter++;
            if (counter < 500)
            {
                return new List<string>();
            }
            IList<string> res = new List<string>();
            char[] buf = new char[256];
            int charsRead = reader.ReadBlock(buf, 0, 256);
            // At end of file ReadBlock returns 0, so each later call prints EOF and returns an
            // empty list.
            if (charsRead == 0)
            {
                Console.WriteLine("EOF");
            }
            string dstr = new string(buf, 0, charsRead);
            if (!String.IsNullOrEmpty(dstr))
            {
                this.nmeaExtractor.Feed(dstr, res);
            }

            return res;
        }
    }
}
