/*
 * Two exception types for value handling: ValueParsingError wraps a failure to parse text, and
 * ValueLimitsError records the out-of-range value together with the description whose limits it
 * broke.
 */
using System;

namespace TalriTiaAppUtilities.Units {
	public class ValueParsingError : ValueException {
		public ValueParsingError(Exception innerException = null) : base("Double value string parsing error", innerException) {

		}
	}

	public class ValueLimitsError : ValueException {
		public readonly double Value;
		public readonly ValueDescription Description;
		public ValueLimitsError(double value, ValueDescription desc, Exception innerException = null) : base("Double value limits error", innerException) {
			Value = value;
			Description = desc;
		}
	}

}
