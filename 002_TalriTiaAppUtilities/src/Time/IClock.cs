/*
 * A time provider whose time can be initialized and then advanced by a number of seconds.
 */
using System;

namespace TalriTiaAppUtilities.Time {
	public interface IClock : ITimeProvider {
		void Initialize(DateTime initialTime);
		void AddSeconds(double seconds);
	}
}
