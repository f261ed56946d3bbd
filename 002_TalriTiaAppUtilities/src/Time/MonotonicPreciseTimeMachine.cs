namespace TalriTiaAppUtilities.Time {
	/// <summary>
	/// The monotonic time at the stopwatch's full resolution, for callers that measure short
	/// intervals; the monotonic machine already reads the high-resolution stopwatch.
	/// </summary>
	public class MonotonicPreciseTimeMachine : MonotonicTimeMachine {
	}
}
