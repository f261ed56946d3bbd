using System.Globalization;

namespace TalriTiaNmea.BaseTypes
{
    /// <summary>
    /// Real-number fields of NMEA sentences: always a point as decimal separator, no thousands
    /// separators.
    /// </summary>
    public static class NmeaDouble
    {
        /// <summary>
        /// Throws FormatException for a field that is not a number.
        /// </summary>
        public static double Parse(string field)
        {
            return double.Parse(field.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Null for an empty or unparseable field.
        /// </summary>
        public static double? TryParse(string field)
        {
            double value;
            if (double.TryParse(field?.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// Formats like string.Format, e.g. Format("{0:0.0}", 12.34) gives "12.3".
        /// </summary>
        public static string Format(string format, double value)
        {
            return string.Format(CultureInfo.InvariantCulture, format, value);
        }
    }
}
