/*
 * Describes a value's allowed range, default, display precision and units, and parses text against
 * these settings. The constructor stores the settings and throws ValueLimitsError when the default
 * lies outside the range. ParseDouble converts text using the given culture and wraps parse
 * failures in ValueParsingError. It then checks the range with CheckValueInRange and clamps the
 * result into MinValue through MaxValue. The instance methods forward to the static methods,
 * passing this.
 */
using System;
using System.Globalization;

namespace TalriTiaAppUtilities.Units {
	public class ValueDescription {
		private readonly double defaultValue;
		private readonly double minValue;
		private readonly double maxValue;
		private readonly bool includingMin;
		private readonly bool includingMax;
		private readonly int precision;			// if <0 then unlimited precision -1 in invariant culture
		private readonly UnitsOfMeasure units;

		public double DefaultValue {
			get { return defaultValue; }
		}

		public double MinValue {
			get { return minValue; }
		}

		public double MaxValue {
			get { return maxValue; }
		}

		public bool IncludingMin {
			get { return includingMin; }
		}

		public bool IncludingMax {
			get { return includingMax; }
		}

		public int Precision {
			get { return precision; }
		}

		public UnitsOfMeasure UnitsOfMeasure {
			get { return units; }
		}

		public ValueDescription(UnitsOfMeasure units, double defaultValue, double minValue, double maxValue, int precision, bool includingMin = true, bool includingMax = true) {
			this.units = units;
			this.defaultValue = defaultValue;
			this.minValue = minValue;
			this.maxValue = maxValue;
			this.includingMin = includingMin;
			this.includingMax = includingMax;
			this.precision = precision;
			// Runs after every field is assigned, because the check reads the bounds and the
			// precision through this.
			if(!CheckValueInRange(this.defaultValue)) {
				throw new ValueLimitsError(this.defaultValue, this);
			}
		}

		private static double DoParseDouble(string doubleString, CultureInfo culture) {
			try {
				return double.Parse(doubleString, culture);
			} catch (Exception exception) {
				throw new ValueParsingError(exception);
			}
		}

		public static double ParseDouble(string doubleString, CultureInfo culture, ValueDescription valueDesc) {
			var value = DoParseDouble(doubleString, culture);
			if(!CheckValueInRange(value, valueDesc)) {
				throw new ValueLimitsError(value, valueDesc);
			}
			// Clamping is needed because rounding widens inclusive bounds: with a maximum of 0.125
			// at precision 2, 0.13 passes the check and is returned as 0.125.
			value = Math.Min(valueDesc.MaxValue, value);
			value = Math.Max(valueDesc.MinValue, value);
			return value;
		}

		public double ParseDouble(string doubleString, CultureInfo culture) {
			return ParseDouble(doubleString, culture, this);
		}

		public static bool CheckValueInRange(double value, ValueDescription valueDesc) {
			// Inclusive bounds are rounded to the display precision, e.g. a maximum of 0.125 at
			// precision 2 accepts up to 0.13; the bound itself is always accepted. Exclusive bounds are
			// compared unrounded.
			var maxRounded = valueDesc.IncludingMax && valueDesc.Precision >= 0 ? Math.Max(valueDesc.MaxValue, Math.Round(valueDesc.MaxValue, valueDesc.Precision, MidpointRounding.AwayFromZero)) : valueDesc.MaxValue;
			var minRounded = valueDesc.IncludingMin && valueDesc.Precision >= 0 ? Math.Min(valueDesc.MinValue, Math.Round(valueDesc.MinValue, valueDesc.Precision, MidpointRounding.AwayFromZero)) : valueDesc.MinValue;
			// An exclusive bound rejects the bound itself: with a minimum of 0 excluded, 0 is too
			// low but 0.001 is accepted.
			var tooLow     = valueDesc.IncludingMin ? value < minRounded : value <= minRounded;
			var tooHigh    = valueDesc.IncludingMax ? value > maxRounded : value >= maxRounded;
			return !tooLow && !tooHigh;
		}

		public bool CheckValueInRange(double value) {
			return CheckValueInRange(value, this);
		}

	}

}
