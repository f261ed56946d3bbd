using System;
using System.Globalization;

namespace TalriTiaNmea.Services.Messages
{
    /// <summary>
    /// Receiver time as tracked from NMEA sentences, with how much of it is known. The default
    /// value holds no time (DateTimeInvalid).
    /// </summary>
    public struct NmeaDateTime
    {
        /// <summary>
        /// UTC date and time. With TimeOnly the date is assumed, not reported.
        /// </summary>
        public readonly DateTime Time;
        public readonly NmeaTimeTracker.TimeState TimeState;

        public NmeaDateTime(DateTime time, NmeaTimeTracker.TimeState timeState)
        {
            Time = time;
            TimeState = timeState;
        }

        public bool IsValid => TimeState != NmeaTimeTracker.TimeState.DateTimeInvalid;

        public static NmeaDateTime operator -(NmeaDateTime dateTime, TimeSpan span)
        {
            return new NmeaDateTime(dateTime.Time - span, dateTime.TimeState);
        }

        public override string ToString()
        {
            switch (TimeState)
            {
                case NmeaTimeTracker.TimeState.DateTimeValid:
                    return Time.ToString("yyyy-MM-dd HH:mm:ss.ff", CultureInfo.InvariantCulture);
                case NmeaTimeTracker.TimeState.TimeOnly:
                    return Time.ToString("HH:mm:ss.ff", CultureInfo.InvariantCulture);
                default:
                    return "-";
            }
        }
    }
}
