/*
 * Read-only indexed collection contract: an indexer, a count and enumeration, with no mutators.
 */
using System.Collections.Generic;

namespace TalriTiaAppUtilities.Common {
	public interface IReadonlyList<T> : IEnumerable<T> {
		T this[int index] { get; }
		int Count { get; }
	}
}
