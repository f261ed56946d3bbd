/*
 * Parses and writes RMC sentences. It reads UTC time, the validity flag, position, speed in knots,
 * course and date, and it builds a sentence from them again. With skipIncomplete set, a sentence
 * missing its time, date or position is rejected.
 */
using TalriTiaNmea.BaseTypes;
using TalriTiaNmea.Constants;

namespace TalriTiaNmea.Messages
{
    public class NmeaMsgRmc : NmeaMsg
    {
        public NmeaTime UtcTime;
        public bool Validity;
        public NmeaGeoPoint GeoPoint;
        public NmeaDate Date;
        public double? SpeedOverGroundKnots;
        public double? CourseOverGround;

        public NmeaMsgRmc()
        {
            MsgId = NmeaMsgId.Rmc;
        }

        public static NmeaMsgRmc TryParse(string message,
            bool checkCrc, bool skipIncomplete)
        {
            message = message.Trim();
            try
            {
                var fields = GetData(message, "RMC", 10, checkCrc);
                if (fields == null)
                {
                    return null;
                }

                var msg = new NmeaMsgRmc
                {
                    NmeaString = message,
                    NmeaCommand = fields[0].ToUpper(),
                    TalkerId = fields[0].Substring(0, 3),
                    UtcTime = NmeaTime.TryParse(fields[1]),
                    GeoPoint = NmeaGeoPoint.Parse(fields[3], fields[4],
                        fields[5], fields[6]),
                    Date = NmeaDate.TryParse(fields[9]),
                };

                if (skipIncomplete)
                {
                    if (msg.UtcTime == null || msg.Date == null ||
                        msg.GeoPoint == null)
                        return null;
                }

                // Only an exact "A" counts as valid. Lower case, "V" and an empty field all give
                // false.
                msg.Validity = (fields[2] == "A");

                // Empty speed or course fields stay null. An exception while parsing them is
                // caught below and the message returns null.
                if (fields[7].Length > 0)
                    msg.SpeedOverGroundKnots = NmeaDouble.Parse(fields[7]);

                if (fields[8].Length > 0)
                    msg.CourseOverGround = NmeaDouble.Parse(fields[8]);

                return msg;
            }
            catch
            {
                return null;
            }
        }

        public override string ToString(string talkerId)
        {
            // Speed and course are written with two decimal places, for example 12.345 becomes
            // "12.35". A null value leaves the field empty.
            string sogknStr = !SpeedOverGroundKnots.HasValue ? string.Empty :
                NmeaDouble.Format("{0:0.00}", SpeedOverGroundKnots.Value);

            string cogStr = !CourseOverGround.HasValue ? string.Empty :
                NmeaDouble.Format("{0:0.00}", CourseOverGround.Value);

            // The validity flag is written as "A" when Validity holds and "V" otherwise. The trailing
            // empty fields leave magnetic variation blank.
            var msg = $"{talkerId}RMC,{UtcTime},{(Validity ? "A" : "V")},{GeoPoint},{sogknStr}," +
                $"{cogStr},{Date},,";

            return FinaliseMessage(msg);
        }
    }
}
