/*
 * Static helpers that average a sequence of durations and format a duration as rounded minutes and
 * seconds for test result messages.
 */
using TalriTiaAppUtilities.Units;

namespace WelleVia.Remote.ECall {

	internal class ECallUtils {
		public static System.TimeSpan GetAverageTime(System.Collections.Generic.IEnumerable<System.TimeSpan> times) {
			var sum = System.TimeSpan.Zero;
			var count = 0;

			foreach (var time in times) {
				sum += time;
				count += 1;
			}

			// The sequence is enumerated once, summing and counting together before a single
			// division.
			return TimeUtils.DivideTimeSpan(sum, count);
		}

		public static string GetTimeAsString(double time) {
			return GetTimeAsString(TimeUtils.TimeSpanFromSeconds(time));
		}

		public static string GetTimeAsString(System.TimeSpan time) {
			int minutes, seconds;

			TimeUtils.TimeSpanToMinutesAndSecondsRounded(time, out minutes, out seconds);

			// Zero minutes gives the form "45 seconds", otherwise both parts, e.g. "2 minutes 5
			// seconds".
			if (minutes == 0)
				return $"{seconds} seconds";

			return $"{minutes} minutes {seconds} seconds";
		}
	}

}
