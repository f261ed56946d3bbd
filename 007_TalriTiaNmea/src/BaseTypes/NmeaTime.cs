using System;
using System.Globalization;

namespace TalriTiaNmea.BaseTypes
{
    /// <summary>
    /// UTC time-of-day field of NMEA sentences, written as hhmmss.ss.
    /// </summary>
    public class NmeaTime
    {
        public readonly TimeSpan TimeOfDay;

        /// <summary>
        /// Only the time of day of the given value is kept.
        /// </summary>
        public NmeaTime(DateTime dateTime)
        {
            TimeOfDay = dateTime.TimeOfDay;
        }

        private NmeaTime(TimeSpan timeOfDay)
        {
            TimeOfDay = timeOfDay;
        }

        /// <summary>
        /// Null for an empty or malformed field. Second 60 (a leap second) is accepted.
        /// </summary>
        public static NmeaTime TryParse(string field)
        {
            field = field?.Trim();
            if (string.IsNullOrEmpty(field) || field.Length < 6)
            {
                return null;
            }

            int hours, minutes;
            decimal seconds;
            if (!int.TryParse(field.Substring(0, 2), NumberStyles.None, CultureInfo.InvariantCulture, out hours) ||
                !int.TryParse(field.Substring(2, 2), NumberStyles.None, CultureInfo.InvariantCulture, out minutes) ||
                !decimal.TryParse(field.Substring(4), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out seconds))
            {
                return null;
            }

            if (hours > 23 || minutes > 59 || seconds >= 61)
            {
                return null;
            }

            long ticks = (long)Math.Round(seconds * TimeSpan.TicksPerSecond);
            return new NmeaTime(new TimeSpan(hours, minutes, 0) + TimeSpan.FromTicks(ticks));
        }

        /// <summary>
        /// The time of day on 0001-01-01, as UTC.
        /// </summary>
        public DateTime ToDateTime()
        {
            return new DateTime(TimeOfDay.Ticks, DateTimeKind.Utc);
        }

        /// <summary>
        /// Date and time of day joined into one UTC value.
        /// </summary>
        public DateTime Combine(NmeaDate date)
        {
            return DateTime.SpecifyKind(date.Date.Date + TimeOfDay, DateTimeKind.Utc);
        }

        /// <summary>
        /// hhmmss.ss, rounded to hundredths of a second; e.g. 12:35:19.004 gives "123519.00".
        /// </summary>
        public override string ToString()
        {
            const long ticksPerHundredth = TimeSpan.TicksPerMillisecond * 10;
            long hundredths = (long)Math.Round((double)TimeOfDay.Ticks / ticksPerHundredth);
            // 23:59:59.996 would round up to 24:00:00.00, which is no time of day.
            hundredths = Math.Min(hundredths, 24L * 3600 * 100 - 1);

            long hours = hundredths / 360000;
            long minutes = hundredths / 6000 % 60;
            long secondHundredths = hundredths % 6000;
            return string.Format(CultureInfo.InvariantCulture, "{0:00}{1:00}{2:00}.{3:00}",
                hours, minutes, secondHundredths / 100, secondHundredths % 100);
        }
    }
}
