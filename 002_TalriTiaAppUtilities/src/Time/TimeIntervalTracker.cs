using System;

namespace TalriTiaAppUtilities.Time {
	/// <summary>
	/// Tells when an interval has passed since the last mark. With no mark (after Init(null))
	/// the next check passes at once.
	/// </summary>
	public class TimeIntervalTracker {
		private readonly TimeSpan interval;
		private DateTime? lastTime;

		public TimeIntervalTracker(TimeSpan interval, DateTime? startTime = null) {
			this.interval = interval;
			lastTime = startTime;
		}

		public TimeIntervalTracker(double intervalSeconds)
			: this(TimeSpan.FromSeconds(intervalSeconds)) {
		}

		public void Init(DateTime? startTime = null) {
			lastTime = startTime;
		}

		/// <summary>
		/// True when there is no mark or the interval has passed; with reset the mark moves to
		/// the given time whenever true is returned.
		/// </summary>
		public bool CheckInterval(DateTime time, bool reset = true) {
			if (lastTime.HasValue && time - lastTime.Value < interval) {
				return false;
			}
			if (reset) {
				lastTime = time;
			}
			return true;
		}
	}
}
