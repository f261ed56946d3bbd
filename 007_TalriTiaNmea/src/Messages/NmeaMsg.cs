using TalriTiaNmea.Constants;
using TalriTiaNmea.Services.Messages;

namespace TalriTiaNmea.Messages
{
    /// <summary>
    /// Base of parsed NMEA 0183 sentences: "$" + talker + code, comma-separated fields, then "*"
    /// and a two-digit hex checksum.
    /// </summary>
    public abstract class NmeaMsg
    {
        public NmeaMsgId MsgId { get; protected set; }

        /// <summary>
        /// The sentence as received (trimmed).
        /// </summary>
        public string NmeaString { get; set; }

        /// <summary>
        /// First field upper-cased, e.g. "$GPGGA".
        /// </summary>
        public string NmeaCommand { get; set; }

        /// <summary>
        /// Talker prefix with '$', e.g. "$GP".
        /// </summary>
        public string TalkerId { get; set; }

        /// <summary>
        /// Checks the sentence and splits it into fields; fields[0] is "$" + talker + code. The
        /// checksum, when present, is cut off. Null when the sentence does not start with '$',
        /// has another code, has fewer than minFields fields, or, with checkCrc, lacks a checksum
        /// or has a wrong one.
        /// </summary>
        protected static string[] GetData(string message, string command, int minFields, bool checkCrc)
        {
            if (message == null || message.Length < 6 || message[0] != '$' ||
                string.Compare(message, 3, command, 0, 3, true) != 0)
            {
                return null;
            }

            string body = message;
            int star = message.IndexOf('*');
            if (star >= 0)
            {
                body = message.Substring(0, star);
                if (checkCrc)
                {
                    string crcText = message.Substring(star + 1).Trim();
                    int crc;
                    if (!int.TryParse(crcText, System.Globalization.NumberStyles.AllowHexSpecifier, null, out crc) ||
                        crcText.Length != 2 || crc != NmeaMsgCrc.Calculate(body))
                    {
                        return null;
                    }
                }
            }
            else if (checkCrc)
            {
                return null;
            }

            string[] fields = body.Split(',');
            return fields.Length < minFields ? null : fields;
        }

        /// <summary>
        /// Appends "*" and the checksum, e.g. "$GPGGA,...,," becomes "$GPGGA,...,,*47".
        /// </summary>
        protected static string FinaliseMessage(string body)
        {
            return body + "*" + NmeaMsgCrc.Calculate(body).ToString("X2");
        }

        /// <summary>
        /// The sentence written with the given talker prefix, e.g. "$GN".
        /// </summary>
        public abstract string ToString(string talkerId);

        /// <summary>
        /// Written with the talker it was read with, or "$GP" for a message built in code.
        /// </summary>
        public override string ToString()
        {
            return ToString(TalkerId ?? NmeaTalkerId.GpsTalkerId);
        }
    }
}
