using System;
using System.Globalization;

namespace TalriTiaNmea.BaseTypes
{
    /// <summary>
    /// Surface position of NMEA sentences: latitude and longitude in degrees, north and east
    /// positive. Written as the four fields ddmm.mmmmm,N/S,dddmm.mmmmm,E/W.
    /// </summary>
    public class NmeaGeoPoint
    {
        public readonly double Latitude;
        public readonly double Longitude;

        public NmeaGeoPoint(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        /// <summary>
        /// Null when any of the four fields is empty. Throws FormatException for a malformed value,
        /// an unknown hemisphere letter or a value out of range.
        /// </summary>
        public static NmeaGeoPoint Parse(string latitude, string latitudeHemisphere,
            string longitude, string longitudeHemisphere)
        {
            if (string.IsNullOrWhiteSpace(latitude) || string.IsNullOrWhiteSpace(latitudeHemisphere) ||
                string.IsNullOrWhiteSpace(longitude) || string.IsNullOrWhiteSpace(longitudeHemisphere))
            {
                return null;
            }

            double lat = ParseDegreesMinutes(latitude, 90) * HemisphereSign(latitudeHemisphere, "N", "S");
            double lon = ParseDegreesMinutes(longitude, 180) * HemisphereSign(longitudeHemisphere, "E", "W");
            return new NmeaGeoPoint(lat, lon);
        }

        /// <summary>
        /// E.g. "4807.03800" is 48 degrees 7.038 minutes, 48.1173 degrees.
        /// </summary>
        private static double ParseDegreesMinutes(string field, double maxDegrees)
        {
            double value = NmeaDouble.Parse(field);
            double degrees = Math.Floor(value / 100);
            double minutes = value - degrees * 100;
            double result = degrees + minutes / 60;
            if (value < 0 || minutes >= 60 || result > maxDegrees)
            {
                throw new FormatException($"Invalid NMEA angle \"{field}\"");
            }
            return result;
        }

        private static int HemisphereSign(string field, string positive, string negative)
        {
            field = field.Trim().ToUpperInvariant();
            if (field == positive)
            {
                return 1;
            }
            if (field == negative)
            {
                return -1;
            }
            throw new FormatException($"Invalid NMEA hemisphere \"{field}\"");
        }

        private static string FormatDegreesMinutes(double angle, string degreesFormat)
        {
            // Minutes are rounded first, so 59.999999' carries into the next degree.
            double totalMinutes = Math.Round(Math.Abs(angle) * 60, 5);
            double degrees = Math.Floor(totalMinutes / 60);
            double minutes = totalMinutes - degrees * 60;
            return degrees.ToString(degreesFormat, CultureInfo.InvariantCulture) +
                minutes.ToString("00.00000", CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return FormatDegreesMinutes(Latitude, "00") + "," + (Latitude < 0 ? "S" : "N") + "," +
                FormatDegreesMinutes(Longitude, "000") + "," + (Longitude < 0 ? "W" : "E");
        }
    }
}
