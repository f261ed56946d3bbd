/*
 * Writes lists of NMEA messages to text files and reads them back. Reading goes through an
 * NmeaMsgParser with CRC checking off, and it stops at a requested message count or at the end of
 * the file.
 */
using TalriTiaNmea.Constants;
using TalriTiaNmea.Messages;
using TalriTiaNmea.Services.Messages;

using System.Collections.Generic;
using System.IO;

namespace TalriTiaNmea.Services.Files
{
    public class NmeaFileWriter
    {
        public void Write(string path, IList<NmeaMsg> messages)
        {
            // File.CreateText overwrites any existing file at the path.
            using (var sw = File.CreateText(path))
            {
                foreach (var msg in messages)
                {
                    // No separator is added here, so each line break depends on what the message's
                    // own ToString returns.
                    sw.Write(msg.ToString());
                }
            }
        }

        public void Write(string path, IList<NmeaMsg> messages, string talkerId)
        {
            using (var sw = File.CreateText(path))
            {
                foreach (var msg in messages)
                {
                    sw.WriteLine(msg.ToString(talkerId));
                }
            }
        }
    }

    public class NmeaFileReader
    {
        public IList<NmeaMsg> Read(string path, params NmeaMsgId[] filter)
        {
            // -1 means no limit, because the count of parsed messages never equals -1.
            return Read(path, -1, filter);
        }

        public IList<NmeaMsg> Read(string path, int size, params NmeaMsgId[] filter)
        {
            var parser = new NmeaMsgParser(filter);
            parser.CheckCrc = false;
            using (StreamReader sr = File.OpenText(path))
            {
                var result = new List<NmeaMsg>();
                string message;
                // The limit counts parsed messages, not lines read, so lines that fail to parse do
                // not count toward it. A size of 0 returns an empty list without reading.
                while (result.Count != size && (message = sr.ReadLine()) != null)
                {
                    NmeaMsg msg = parser.TryParse(message);
                    if (msg != null)
                    {
                        result.Add(msg);
                    }
                }

                return result;
            }
        }
    }
}
