/*
 * Maps each UnitsOfMeasure member to a translation key and builds translated unit labels from that
 * key. GetUnitsOfMeasureName gives the key, and GetTranslatedUnitsOfMeasure passes it to
 * UnitsOfMeasureTranslation.Translate. The suffix helper wraps that text in parentheses, and
 * CombineWithUnits appends the suffix to a label. An empty key short-circuits each step to an
 * empty string, so a unit without a key adds nothing to a label.
 */
using TalriTiaAppUtilities.Translation;

namespace TalriTiaAppUtilities.Units {
	public static class UnitsUtils {
		public static string GetUnitsOfMeasureName(UnitsOfMeasure unitsOfMeasure) {
			switch (unitsOfMeasure) {
				case UnitsOfMeasure.Meters:
					return "UnitsMeters";
				case UnitsOfMeasure.MetersPerSecond:
					return "UnitsMetersPerSecond";
				case UnitsOfMeasure.MetersPerSecondSquared:
					return "UnitsMetersPerSecondSquared";
				case UnitsOfMeasure.NanoSeconds:
					return "UnitsNanoSeconds";
				case UnitsOfMeasure.NanoSecondsPerSecond:
					return "UnitsNanoSecondsPerSecond";
				case UnitsOfMeasure.NanoSecondsPerSecondSquared:
					return "UnitsNanoSecondsPerSecondSquared";
				case UnitsOfMeasure.Seconds:
					return "UnitsSeconds";
				case UnitsOfMeasure.Minutes:
					return "UnitsMinutes";
				case UnitsOfMeasure.Hours:
					return "UnitsHours";
				// Time reuses the Seconds key, so both units show the same unit text.
				case UnitsOfMeasure.Time:
					return "UnitsSeconds";
				case UnitsOfMeasure.Degrees:
					return "UnitsDegrees";
				case UnitsOfMeasure.DegreesPerSecond:
					return "UnitsDegreesPerSecond";
				case UnitsOfMeasure.Power:
					return "UnitsPower";
				case UnitsOfMeasure.Radians:
					return "UnitsRadians";
				case UnitsOfMeasure.RadiansPerSecond:
					return "UnitsRadiansPerSecond";
				case UnitsOfMeasure.Decibel:
					return "UnitsDecibel";
				case UnitsOfMeasure.DecibelMilliWatt:
					return "UnitsDecibelMilliWatt";
				case UnitsOfMeasure.DecibelMilliWattPerHertz:
					return "UnitsDecibelMilliWattPerHertz";
				case UnitsOfMeasure.Percents:
					return "UnitsPercents";
				case UnitsOfMeasure.TemperatureDegreesCelsius:
					return "UnitsTemperatureDegreesCelsius";
				case UnitsOfMeasure.PressureMilliBars:
					return "UnitsPressureMilliBars";
				case UnitsOfMeasure.Hertz:
					return "UnitsHertz";
				case UnitsOfMeasure.InverseSeconds:
					return "UnitsInverseSeconds";
				case UnitsOfMeasure.MilliSeconds:
					return "UnitsMilliSeconds";
				case UnitsOfMeasure.DecibelWatt:
					return "UnitsDecibelWatt";
				case UnitsOfMeasure.GainFieldPattern:
					return "UnitsGainFieldPattern";
				// None, Latitude and Longitude have no case, and neither do undefined numeric
				// values, so all of them land here and get an empty key.
				default:
					return string.Empty;
			}
		}

		public static string GetTranslatedUnitsOfMeasure(UnitsOfMeasure unitsOfMeasure) {
			var unitsOfMeasureName = UnitsUtils.GetUnitsOfMeasureName(unitsOfMeasure);
			if (string.IsNullOrEmpty(unitsOfMeasureName)) {
				return string.Empty;
			}
			return UnitsOfMeasureTranslation.Translate(unitsOfMeasureName);
		}

		public static string GetTranslatedUnitsOfMeasureLabelSuffix(UnitsOfMeasure unitsOfMeasure) {
			var unitsOfMeasureName = GetUnitsOfMeasureName(unitsOfMeasure);
			// Checked before translating so that a unit without a key adds no empty parentheses.
			if (string.IsNullOrEmpty(unitsOfMeasureName)) {
				return string.Empty;
			}
			return " (" + GetTranslatedUnitsOfMeasure(unitsOfMeasure) + ")";
		}

		/// <summary>
		/// Extension on string. For example, the label Speed with MetersPerSecond gives Speed, a
		/// space, and the translated UnitsMetersPerSecond text in parentheses.
		/// </summary>
		public static string CombineWithUnits(this string label, UnitsOfMeasure unitsOfMeasure) {
			return label + GetTranslatedUnitsOfMeasureLabelSuffix(unitsOfMeasure);
		}

	}

}
