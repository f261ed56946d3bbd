using System;
using System.Diagnostics;

namespace TalriTiaAppUtilities.Time {
	/// <summary>
	/// Time that never goes back: the wall-clock time when the process first asked, advanced by
	/// a stopwatch, so changes of the system clock don't affect it. All instances share one base.
	/// </summary>
	public class MonotonicTimeMachine : ITimeProvider {
		private static readonly DateTime baseTime = DateTime.Now;
		private static readonly Stopwatch stopwatch = Stopwatch.StartNew();

		public DateTime Time {
			get { return baseTime + stopwatch.Elapsed; }
		}
	}
}
