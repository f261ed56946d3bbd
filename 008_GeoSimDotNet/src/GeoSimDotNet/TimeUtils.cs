/*
 * Converts between double seconds and TimeSpan; adding 0.5 before truncation turns 0.12345678 s
 * into 1234568 ticks.
 */
using System;

namespace GeoSimDotNet
{
    public class TimeUtils
    {   
        public static TimeSpan TimeSpanFromSeconds (double seconds)
        {
            return TimeSpan.FromTicks((long)(seconds * 1E7 + 0.5));
        }

        public static double TimeSpanToSeconds(TimeSpan time)
        {
            return time.TotalSeconds;
        }
    }
}
