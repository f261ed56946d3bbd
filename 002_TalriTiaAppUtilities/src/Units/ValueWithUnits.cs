/*
 * Pairs a number with its ValueDescription and formats it for display. The value is stored as
 * given, with no range check, and the constructor that takes only a description uses that
 * description's default. Unit names come from UnitsUtils using the description's units. ToStr
 * follows the description's precision and uses the invariant culture.
 */
using System;
using System.Globalization;

namespace TalriTiaAppUtilities.Units {
	public class ValueWithUnits {
		private readonly double value;
		private readonly ValueDescription valueDescription;

		public ValueWithUnits(ValueDescription valueDescription) : this(valueDescription.DefaultValue, valueDescription) {}

		public ValueWithUnits(double value, ValueDescription valueDescription) {
			this.value = value;
			this.valueDescription = valueDescription;
		}

		public double Value {
			get { return value; }
		}

		public ValueDescription Description {
			get { return valueDescription; }
		}

		public string GetUnitsOfMeasureName() {
			return UnitsUtils.GetUnitsOfMeasureName(valueDescription.UnitsOfMeasure);
		}

		public string GetTranslatedUnitsOfMeasure() {
			return UnitsUtils.GetTranslatedUnitsOfMeasure(valueDescription.UnitsOfMeasure);
		}

        public string ToStr() {
            if(valueDescription.Precision < 0) {
                return value.ToString(CultureInfo.InvariantCulture.NumberFormat);
            } else if(valueDescription.Precision == 0) {
                // Rounds halves away from zero, so 2.5 gives 3 and -2.7 gives -3; adding 0.0 turns -0 into 0.
                var intValue = Math.Round(value, MidpointRounding.AwayFromZero) + 0.0;
                return intValue.ToString("0", CultureInfo.InvariantCulture.NumberFormat);
            } else {
                // Builds a format with one optional digit for each decimal place. Precision 2 pads
                // {0:0. to {0:0.##, so 1.256 prints as 1.26 and 1.5 prints as 1.5.
                var prependingZerosCount = 5 + valueDescription.Precision;
                var format = "{0:0.".PadRight(prependingZerosCount, '#') + "}";
                return string.Format(CultureInfo.InvariantCulture, format, (double)value);
            }
        }
    }
}
