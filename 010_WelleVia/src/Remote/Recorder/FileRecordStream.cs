/*
 * Streams an NMEA text file into the registered sinks, one block per RetrieveData call. The file
 * is opened in the constructor and closed by Dispose. Each call reads up to 1024 characters and
 * feeds them to an extractor that persists between calls. When sentences are completed, they are
 * joined and sent to every sink in the order the sinks were added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using TalriTiaNmea.Services.Messages;

using WelleVia.Remote.Device.Core;

namespace WelleVia.Remote.Recorder
{
    public class FileRecordStream : IUnitDataStream
    {
        private readonly string filePath;
        private StreamReader reader;
        private NmeaLinesExtractor nmeaLinesExtractor = new NmeaLinesExtractor();
        private readonly List<IRecordSink> sinks = new List<IRecordSink>();

        public FileRecordStream(string filePath)
        {
            this.filePath = filePath;
            // Opened here, so a missing or unreadable file makes construction fail, not the first
            // read.
            reader = new StreamReader(filePath, Encoding.GetEncoding(28591));
        }

        public void AddSink(IRecordSink sink)
        {
            // Rejected here so SendDataToSinks never meets a null sink.
            if (sink == null)
            {
                throw new ArgumentException("Sink must not be null");
            }
            sinks.Add(sink);
        }

        /// <summary>
        /// Does nothing, as the file has no header to retrieve.
        /// </summary>
        public void RetrieveHeader()
        {
        }

        public void RetrieveData()
        {
            char[] chars = new char[1024];
            int charactersRead = reader.ReadBlock(chars, 0, 1024);


            // A return of 0 means end of file; the call then has no effect, so repeated calls are
            // harmless.
            if (charactersRead > 0)
            {
                string strReceived = new string(chars, 0, charactersRead);

                IList<string> readyDataChunks = new List<string>();
                bool isNewNmeaSentence = nmeaLinesExtractor.Feed(strReceived, readyDataChunks);
                if (isNewNmeaSentence)
                {
                    string readyString = NmeaLinesExtractor.JoinNmeaStrings(readyDataChunks);

                    SendDataToSinks(readyString);
                }
            }
        }

        public void Dispose()
        {
            reader.Dispose();
        }

        private void SendDataToSinks(string data)
        {
            foreach (var sink in sinks)
            {
                sink.Send(data);
            }
        }

        /// <summary>
        /// Does nothing, as this stream needs no unit.
        /// </summary>
        public void Init(GsgUnit unit)
        {
        }
    }
}
