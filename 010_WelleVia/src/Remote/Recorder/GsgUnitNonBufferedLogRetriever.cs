/*
 * Polls a GSG unit for one log string at a time and returns it only when it has changed since the
 * last returned string. Subclasses supply the query in GetLogString and may reshape the result in
 * FilterLogString; IsTimeToRetrieve gates polling by a monotonic timer, 0.5 s unless another
 * interval is given. Init clears the remembered string, so the first log of a new session is
 * always returned.
 */
using System;
using TalriTiaAppUtilities.Converters;
using TalriTiaAppUtilities.Time;
using WelleVia.Remote.Device.Core;

namespace WelleVia.Remote.Recorder
{
    public abstract class GsgUnitNonBufferedLogRetriever : ILogRetriever
    {
        private const double defaultLogRequestPeriod = 0.5;
        private string previousLogString;
        private readonly ITimeProvider timeProvider = new MonotonicPreciseTimeMachine();
        private readonly TimeIntervalTracker nmeaLogTimer;

        public GsgUnitNonBufferedLogRetriever(TimeSpan? logRequestInterval = null)
        {
            nmeaLogTimer = new TimeIntervalTracker(logRequestInterval ?? TimeSpan.FromSeconds(defaultLogRequestPeriod));
        }

        public virtual void Init(GsgUnit gsgUnit)
        {
            previousLogString = null;
        }

        public virtual string GetHeader(GsgUnit gsgUnit)
        {
            // No header, no need to override.
            return null;
        }

        public bool IsTimeToRetrieve()
        {
            return nmeaLogTimer.CheckInterval(timeProvider.Time, true);
        }

        public string GetLog(GsgUnit gsgUnit)
        {
            string result = GetLogString(gsgUnit);
            if (!string.IsNullOrEmpty(result))
            {
                result = FilterLogString(result);

                // Empty or repeated results give null, e.g. returning "A", then "A" again gives
                // null, and "B" then gives "B".
                if (!string.IsNullOrEmpty(result) && result != previousLogString)
                {
                    previousLogString = result;
                    return result;
                }
            }
            return null;
        }

        protected abstract string GetLogString(GsgUnit gsgUnit);

        protected virtual string FilterLogString(string input)
        {
            return input;
        }
    }
}
