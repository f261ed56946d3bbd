using System;

namespace TalriTiaAppUtilities.Time {
	/// <summary>
	/// The system's local clock.
	/// </summary>
	public class SystemTimeMachine : ITimeProvider {
		public DateTime Time {
			get { return DateTime.Now; }
		}
	}
}
