using System.Globalization;

namespace TalriTiaNmea.BaseTypes
{
    /// <summary>
    /// Integer fields of NMEA sentences, read and written in the invariant culture.
    /// </summary>
    public static class NmeaInt
    {
        /// <summary>
        /// Null for an empty or unparseable field.
        /// </summary>
        public static int? TryParse(string field)
        {
            int value;
            if (int.TryParse(field?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return null;
        }

        public static int TryParse(string field, int defaultValue)
        {
            return TryParse(field) ?? defaultValue;
        }

        public static string ToString(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
