/*
 * Parses and writes GGA fix sentences. It reads UTC time, position, fix quality, mean-sea-level
 * altitude and geoid height, and it rebuilds a sentence from those values. Fields that are empty
 * stay null.
 */
using TalriTiaNmea.BaseTypes;
using TalriTiaNmea.Constants;
using System;
using System.Collections.Generic;

namespace TalriTiaNmea.Messages
{
    public class NmeaMsgGga : NmeaMsg
    {
        public NmeaTime UtcTime;
        public NmeaGeoPoint GeoPoint;
        public double? GeoidHeight;  // mean sea level altitude decrement
        public double? MslAltitude;  // mean sea level altitude of point
        public FixQuality? FixQuality;

        /// <summary>
        /// Height above ellipsoid (GPS altitude)
        /// </summary>
        public double? GetHaeAltitude()
        {
            // With no altitude this returns null.
            if (!MslAltitude.HasValue)
                return null;

            // A missing geoid height counts as 0. For example, an MSL altitude of 100.0 with a
            // geoid height of 47.5 gives 147.5, while an MSL altitude of 100.0 with no geoid
            // height gives 100.0.
            return MslAltitude.Value + GeoidHeight.GetValueOrDefault();
        }

        public NmeaMsgGga()
        {
            MsgId = NmeaMsgId.Gga;
        }

        public static NmeaMsgGga TryParse(string message,
                bool checkCrc, bool skipIncomplete)
        {
            message = message.Trim();
            try
            {
                var fields = GetData(message, "GGA", 12, checkCrc);
                if (fields == null)
                {
                    return null;
                }

                var msg = new NmeaMsgGga
                {
                    NmeaString = message,
                    NmeaCommand = fields[0].ToUpper(),
                    TalkerId = fields[0].Substring(0, 3),
                    UtcTime = NmeaTime.TryParse(fields[1]),
                    GeoPoint = NmeaGeoPoint.Parse(fields[2], fields[3],
                        fields[4], fields[5])
                };

                // When skipIncomplete is set, a sentence with no usable time or position is
                // rejected. Otherwise it is kept with those members null.
                if (skipIncomplete)
                {
                    if (msg.UtcTime == null || msg.GeoPoint == null)
                        return null;
                }

                // An empty field leaves FixQuality null. A value that does not parse becomes 0
                // through the default of TryParse.
                if (fields[6].Length > 0)
                    msg.FixQuality = (FixQuality)NmeaInt.TryParse(fields[6], 0);

                // Any exception raised while parsing the altitude is caught below, and the whole
                // message is then dropped as null.
                if (fields[9].Length > 0)
                    msg.MslAltitude = NmeaDouble.Parse(fields[9]);

                if (fields[11].Length > 0)
                    msg.GeoidHeight = NmeaDouble.Parse(fields[11]);

                return msg;
            }
            catch
            {
                return null;
            }
        }

        public override string ToString(string talkerId)
        {
            string mslAltStr = MslAltitude.HasValue ?
                NmeaDouble.Format("{0:0.0}", MslAltitude.Value) :
                string.Empty;

            string geoidMslAltStr = GeoidHeight.HasValue ?
                NmeaDouble.Format("{0:0.0}", GeoidHeight.Value) :
                string.Empty;

            // The satellite-count, HDOP and DGPS fields are written empty. A null FixQuality
            // prints as an empty field, and the altitudes are written with one decimal place.
            var str = $"{talkerId}GGA,{UtcTime},{GeoPoint},{(int?)FixQuality},,," +
                $"{mslAltStr},M,{geoidMslAltStr},M,,,";

            return FinaliseMessage(str);
        }
    }
}
