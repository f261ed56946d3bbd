// Stand-in for GpstkWrapper.TimeDecomposition of the maker's GPS toolkit wrapper.
using System;
using TalriTiaNmea.BaseTypes;

namespace GpstkWrapper
{
    /// <summary>
    /// Splits a time, taken as already being in the given GNSS's own time scale, into that
    /// system's week, seconds of week, day of year, seconds of day and Julian day. GLONASS has no
    /// week numbering of its own; its weeks are counted from the GPS epoch (a Sunday midnight), so
    /// seconds of week still place its 2 s strings and 150 s superframes.
    /// </summary>
    public class TimeDecomposition
    {
        private const double SecondsPerWeek = 604800.0;
        private const double SecondsPerDay = 86400.0;
        private static readonly DateTime GpsEpoch = new DateTime(1980, 1, 6);
        private static readonly DateTime GalileoEpoch = new DateTime(1999, 8, 22);
        private static readonly DateTime BeidouEpoch = new DateTime(2006, 1, 1);

        private readonly GnssType gnss;
        private readonly DateTime time;

        public TimeDecomposition(GnssType gnss, DateTime time)
        {
            this.gnss = gnss;
            this.time = time;
            if (time < GetEpoch(gnss))
                throw new TimeCalculationError(string.Format("{0} is before the {1} time epoch", time, gnss));
        }

        public TimeDecomposition(GnssType gnss, int week, double sow)
        {
            this.gnss = gnss;
            if (week < 0 || week > MaxWeek || sow < 0 || sow >= SecondsPerWeek)
                throw new TimeCalculationError(string.Format("Week {0}, seconds of week {1} are out of range", week, sow));
            try
            {
                time = GetEpoch(gnss).AddDays(7.0 * week).AddSeconds(sow);
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new TimeCalculationError(string.Format("Week {0}, seconds of week {1} are out of range", week, sow));
            }
        }

        public TimeDecomposition(GnssType gnss, int year, int doy, double sod)
        {
            this.gnss = gnss;
            if (year < 1 || year > 9999 || doy < 1 || doy > (DateTime.IsLeapYear(Math.Max(1, Math.Min(9999, year))) ? 366 : 365) || sod < 0 || sod >= SecondsPerDay)
                throw new TimeCalculationError(string.Format("Year {0}, day {1}, seconds of day {2} are out of range", year, doy, sod));
            time = new DateTime(year, 1, 1).AddDays(doy - 1).AddSeconds(sod);
            if (time < GetEpoch(gnss))
                throw new TimeCalculationError(string.Format("{0} is before the {1} time epoch", time, gnss));
        }

        public DateTime Time { get { return time; } }
        public int Year { get { return time.Year; } }
        public int Doy { get { return time.DayOfYear; } }
        public double Sod { get { return time.TimeOfDay.Ticks / (double)TimeSpan.TicksPerSecond; } }

        /// <summary>
        /// Julian date of the day's midnight, so JulianDay + Sod / 86400 is the full Julian date.
        /// </summary>
        public double JulianDay { get { return time.Date.ToOADate() + 2415018.5; } }

        public int Week { get { return (int)(SinceEpoch().Ticks / TimeSpan.TicksPerDay / 7); } }
        public double Sow { get { return (SinceEpoch().Ticks - (long)Week * 7 * TimeSpan.TicksPerDay) / (double)TimeSpan.TicksPerSecond; } }
        /// <summary>
        /// Day of week, 0 for the first day of the system's week (Sunday for GPS).
        /// </summary>
        public int Dow { get { return (int)(Sow / SecondsPerDay); } }
        public int How { get { return (int)(Sow / 3600.0); } }
        public double Soh { get { return Sow - How * 3600.0; } }

        /// <summary>
        /// Bits of the week number in the broadcast message: 10 for GPS/QZSS/IRNSS, 12 for
        /// Galileo, 13 for BeiDou.
        /// </summary>
        public int ModWeekBits
        {
            get
            {
                switch (gnss)
                {
                    case GnssType.Galileo: return 12;
                    case GnssType.Beidou: return 13;
                    default: return 10;
                }
            }
        }

        public int ModWeek { get { return Week & ((1 << ModWeekBits) - 1); } }

        /// <summary>
        /// Last week that still fits into the time range.
        /// </summary>
        public int MaxWeek
        {
            get
            {
                return (int)((DateTime.MaxValue - GetEpoch(gnss)).Ticks / TimeSpan.TicksPerDay / 7) - 1;
            }
        }

        private TimeSpan SinceEpoch()
        {
            return time - GetEpoch(gnss);
        }

        private static DateTime GetEpoch(GnssType gnss)
        {
            switch (gnss)
            {
                case GnssType.Galileo:
                case GnssType.Irnss:
                    return GalileoEpoch;
                case GnssType.Beidou:
                    return BeidouEpoch;
                case GnssType.Unknown:
                    throw new TimeCalculationError("Unknown time system");
                default:
                    return GpsEpoch;
            }
        }
    }
}
