using System;
using System.Text;

namespace TalriTiaAppUtilities.Time
{
    /// <summary>
    /// This class can be used to reduce the number of text events.
    /// </summary>

    public class TextEventDownsampler
    {
        /// <summary>
        /// One monotonic clock shared by all instances.
        /// </summary>
        private static MonotonicTimeMachine timeSource = new MonotonicTimeMachine();

        private readonly TimeIntervalTracker dataFlushTimer;
        private readonly StringBuilder dataAccumulator = new StringBuilder();

        /// <summary>
        /// Stays true once an interval has elapsed until the text is popped, so a pass is not lost
        /// when nothing was buffered yet.
        /// </summary>
        private bool passData = false;

        public event EventHandler DataAvailable;

        /// <summary>
        /// Creates the instance of this class.
        /// This instance will raise its own DataAvailable event after minInterval has elapsed
        /// since the previous notification, or at object start.
        /// Then you need to call Get or FeedAndRead method to receive the data.
        /// </summary>
        public TextEventDownsampler(TimeSpan minInterval)
        {
            dataFlushTimer = new TimeIntervalTracker(minInterval, null);
        }

        public void Feed(string textData)
        {
            if (null == textData)
                return;

            dataAccumulator.Append(textData);

            // DataAvailable is raised on every Feed while data is allowed to pass, not just once.
            if (CheckDataAvailable())
            {
                if (null != DataAvailable)
                    DataAvailable(this, EventArgs.Empty);
            }
        }

        public string FeedAndRead(string data, bool flush = false)
        {
            Feed(data);
            return Get(flush);
        }

        /// <summary>
        /// With flushInput true the buffer is returned even before the interval has elapsed,
        /// possibly empty.
        /// </summary>
        public string Get(bool flushInput = false)
        {
            if (!flushInput && !CheckDataAvailable())
                return string.Empty;
            else
                return PopData();
        }

        private bool CheckDataAvailable()
        {
            // Timer checked first so its interval still advances when passData is already set.
            passData = dataFlushTimer.CheckInterval(timeSource.Time, true) || passData;
            return passData && dataAccumulator.Length > 0;
        }

        private string PopData()
        {
            string result = dataAccumulator.ToString();
            dataAccumulator.Clear();
            passData = false;
            return result;
        }
    }
}
