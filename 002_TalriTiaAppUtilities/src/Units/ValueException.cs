/*
 * Common base exception for the value parsing and limit errors, so callers can catch both
 * together.
 */
using System;

namespace TalriTiaAppUtilities.Units {
	public class ValueException : Exception {
		public ValueException(string text, Exception innerException = null) : base(text, innerException) {
		}
	}
}
