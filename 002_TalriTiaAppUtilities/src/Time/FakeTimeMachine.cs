/*
 * A clock whose time starts at a fixed moment and moves only when Sleep is called; Sleep adds the
 * span at once without blocking.
 */
using System;
using TalriTiaAppUtilities.Units;

namespace TalriTiaAppUtilities.Time
{
    public class FakeTimeMachine : ITimeProvider
    {
        private DateTime currentTime = new DateTime(2016, 11, 10, 12, 0, 0);

        public DateTime Time
        {
            get { return currentTime; }
        }

        public void Sleep(TimeSpan sleepTime)
        {
            currentTime = currentTime.Add(sleepTime);
        }

        public void Sleep(double seconds)
        {
            Sleep(TimeUtils.TimeSpanFromSeconds(seconds));
        }
    }
}
