/*
 * Holds a time as a tick count that can be set or advanced. Every read and write goes through
 * Interlocked, so other threads never see the 64-bit value half-updated.
 */
using System;
using System.Threading;

namespace TalriTiaAppUtilities.Time
{
    public class MonotonicClock : IClock, ITimeProvider
    {
        private long ticks;

        public MonotonicClock(DateTime initialTime)
        {
            this.Initialize(initialTime);
        }

        public void Initialize(DateTime initialTime)
        {
            Interlocked.Exchange(ref this.ticks, initialTime.Ticks);
        }

        public void AddSeconds(double seconds)
        {
            // A DateTime tick is 100 ns, so seconds are multiplied by 10^7 and rounded; 1.5 s adds
            // 15,000,000 ticks.
            Interlocked.Add(ref this.ticks, (Int64)Math.Round(seconds * 1e+7));
        }

        public DateTime Time
        {
            get
            {
                return new DateTime(Interlocked.Read(ref this.ticks));
            }
        }
    }
}
