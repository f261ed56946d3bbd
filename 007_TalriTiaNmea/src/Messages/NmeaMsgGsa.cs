using TalriTiaNmea.Constants;

namespace TalriTiaNmea.Messages
{
    /// <summary>
    /// GSA (DOP and active satellites). Only recognised, its fields are not read.
    /// </summary>
    public class NmeaMsgGsa : NmeaMsg
    {
        public NmeaMsgGsa()
        {
            MsgId = NmeaMsgId.Gsa;
        }

        public static NmeaMsgGsa TryParse(string message, bool checkCrc, bool skipIncomplete)
        {
            message = message.Trim();
            var fields = GetData(message, "GSA", 1, checkCrc);
            if (fields == null)
            {
                return null;
            }

            return new NmeaMsgGsa
            {
                NmeaString = message,
                NmeaCommand = fields[0].ToUpper(),
                TalkerId = fields[0].Substring(0, 3),
            };
        }

        /// <summary>
        /// The received fields under the new talker, with a new checksum.
        /// </summary>
        public override string ToString(string talkerId)
        {
            int star = NmeaString.IndexOf('*');
            string body = star >= 0 ? NmeaString.Substring(0, star) : NmeaString;
            return FinaliseMessage(talkerId + body.Substring(3));
        }
    }
}
