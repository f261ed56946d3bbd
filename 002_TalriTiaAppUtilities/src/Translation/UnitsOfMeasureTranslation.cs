// Application strings - Auto generated file.

using TalriTiaAppUtilities.Translation;

namespace TalriTiaAppUtilities.Translation
{
    /// <summary>
    /// The class passes itself as TranslationModule's type argument, so static members declared in
    /// that base are separate for each module class.
    /// </summary>
    public class UnitsOfMeasureTranslation: TranslationModule<UnitsOfMeasureTranslation>
    {
        /// <summary>
        /// A static constructor runs once, before the first access to any static member here, so
        /// DoInitialize has already received "UnitsOfMeasureTranslation" when Translate or
        /// HasTranslation is first called.
        /// </summary>
        static UnitsOfMeasureTranslation() { DoInitialize("UnitsOfMeasureTranslation"); }

        /// <summary>
        /// These public static wrappers expose the inherited DoTranslate and DoHasTranslation under
        /// this class's own name.
        /// </summary>
        public static string Translate(string tag) { return DoTranslate(tag); }
        public static bool HasTranslation(string tag) { return DoHasTranslation(tag); }

        /// <summary>
        /// Each accessor passes its own method name as the tag, so the method name and the tag
        /// stored in the translation data must stay identical. Renaming one without the other makes
        /// the lookup use a tag that does not exist.
        /// </summary>
        public static string UnitsDecibel() { return Translate("UnitsDecibel"); }
        public static string UnitsDecibelMilliWatt() { return Translate("UnitsDecibelMilliWatt"); }
        public static string UnitsDecibelMilliWattPerHertz() { return Translate("UnitsDecibelMilliWattPerHertz"); }
        public static string UnitsDegrees() { return Translate("UnitsDegrees"); }
        public static string UnitsDegreesPerSecond() { return Translate("UnitsDegreesPerSecond"); }
        public static string UnitsHertz() { return Translate("UnitsHertz"); }
        public static string UnitsHours() { return Translate("UnitsHours"); }
        public static string UnitsMeters() { return Translate("UnitsMeters"); }
        public static string UnitsMetersPerSecond() { return Translate("UnitsMetersPerSecond"); }
        public static string UnitsMetersPerSecondSquared() { return Translate("UnitsMetersPerSecondSquared"); }
        public static string UnitsMinutes() { return Translate("UnitsMinutes"); }
        public static string UnitsNanoSeconds() { return Translate("UnitsNanoSeconds"); }
        public static string UnitsNanoSecondsPerSecond() { return Translate("UnitsNanoSecondsPerSecond"); }
        public static string UnitsNanoSecondsPerSecondSquared() { return Translate("UnitsNanoSecondsPerSecondSquared"); }
        public static string UnitsPercents() { return Translate("UnitsPercents"); }
        public static string UnitsPower() { return Translate("UnitsPower"); }
        public static string UnitsPressureMilliBars() { return Translate("UnitsPressureMilliBars"); }
        public static string UnitsRadians() { return Translate("UnitsRadians"); }
        public static string UnitsRadiansPerSecond() { return Translate("UnitsRadiansPerSecond"); }
        public static string UnitsSeconds() { return Translate("UnitsSeconds"); }
        public static string UnitsTemperatureDegreesCelsius() { return Translate("UnitsTemperatureDegreesCelsius"); }
        public static string UnitsInverseSeconds() { return Translate("UnitsInverseSeconds"); }
        public static string UnitsMilliSeconds() { return Translate("UnitsMilliSeconds"); }
        public static string UnitsDecibelWatt() { return Translate("UnitsDecibelWatt"); }
        public static string UnitsGainFieldPattern() { return Translate("UnitsGainFieldPattern"); }
    } // class UnitsOfMeasureTranslation
} // namespace TalriTiaAppUtilities.Translation
