using System;

namespace TalriTiaAppUtilities.Time {
	/// <summary>
	/// Measures the time since a start mark. Without a mark the first GetElapsed sets it and
	/// gives zero.
	/// </summary>
	public class ElapsedTimeTracker {
		private DateTime? startTime;

		public ElapsedTimeTracker(DateTime? startTime = null) {
			this.startTime = startTime;
		}

		public void Init(DateTime? startTime) {
			this.startTime = startTime;
		}

		public TimeSpan GetElapsed(DateTime time) {
			if (!startTime.HasValue) {
				startTime = time;
			}
			return time - startTime.Value;
		}
	}
}
