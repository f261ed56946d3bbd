/*
 * Contract that exposes a DateTime through the read-only Time property.
 */
using System;

namespace TalriTiaAppUtilities.Time {
	public interface ITimeProvider {
		DateTime Time { get; }
	}
}
