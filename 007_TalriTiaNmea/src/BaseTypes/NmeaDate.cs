using System;
using System.Globalization;

namespace TalriTiaNmea.BaseTypes
{
    /// <summary>
    /// Date field of the RMC sentence, written as ddmmyy.
    /// </summary>
    public class NmeaDate
    {
        /// <summary>
        /// The date at midnight UTC.
        /// </summary>
        public readonly DateTime Date;

        public NmeaDate(DateTime dateTime)
        {
            Date = DateTime.SpecifyKind(dateTime.Date, DateTimeKind.Utc);
        }

        /// <summary>
        /// Null for an empty or malformed field. Two-digit years 80..99 are 1980..1999 and 00..79
        /// are 2000..2079, since no GPS date lies before 1980.
        /// </summary>
        public static NmeaDate TryParse(string field)
        {
            field = field?.Trim();
            if (string.IsNullOrEmpty(field) || field.Length != 6)
            {
                return null;
            }

            int day, month, year;
            if (!int.TryParse(field.Substring(0, 2), NumberStyles.None, CultureInfo.InvariantCulture, out day) ||
                !int.TryParse(field.Substring(2, 2), NumberStyles.None, CultureInfo.InvariantCulture, out month) ||
                !int.TryParse(field.Substring(4, 2), NumberStyles.None, CultureInfo.InvariantCulture, out year))
            {
                return null;
            }

            year += year >= 80 ? 1900 : 2000;
            if (month < 1 || month > 12 || day < 1 || day > DateTime.DaysInMonth(year, month))
            {
                return null;
            }

            return new NmeaDate(new DateTime(year, month, day));
        }

        public override string ToString()
        {
            return Date.ToString("ddMMyy", CultureInfo.InvariantCulture);
        }
    }
}
