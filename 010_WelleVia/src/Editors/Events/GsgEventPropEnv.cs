/*
 * Represents a propagation environment event: the PROPENV keyword, an environment name (urban,
 * suburban, rural or open), two elevation limits in degrees, and a probability. Parsing accepts
 * either the name alone, in which case the three numbers come from defaults for that environment,
 * or the name followed by exactly three numbers, where the sky limit must not be below the
 * obstruction limit. Static helpers map between names, enum values and default values. The
 * constructor, the parser and Set all share these helpers.
 */
namespace WelleVia.Editors.Events
{
    /// <summary>
    /// This class implements GSG event for the GPSSimGUI PROPENV keyword.
    /// 
    /// The class by default uses the following values:
    /// Environment type:  Open
    /// ElevationSkyLimit: 0 deg.
    /// ElevationObstructionLimit: 0 deg.
    /// NlosProbability: 0.0
    /// </summary>
    public class GsgEventPropEnv : GsgEvent
    {
        /// <summary>
        /// Definition of an Enum for simulated Environment Types;
        /// </summary>
        public enum Environment
        {
            Urban,
            Suburban,
            Rural,
            Open,
            /// <summary>
            /// Marks a name that matches none of the four known names; parsing fails on it.
            /// </summary>
            Unknown,
        }

        /// <summary>
        /// Min value for the elevation parameter in degree.
        /// </summary>
        public const double ElevationMin = 0.0;

        /// <summary>
        /// Max value for the elevation parameter in degree.
        /// </summary>
        public const double ElevationMax = 90.0;

        /// <summary>
        /// Decimal precision for the elevation parameter.
        /// </summary>
        public const int ElevationPrecision = 2;

        /// <summary>
        /// Min value for the nlos probability parameter.
        /// </summary>
        public const double NlosProbabilityMin = 0.0;

        /// <summary>
        /// Max value for the nlos probability parameter.
        /// </summary>
        public const double NlosProbabilityMax = 1.0;

        /// <summary>
        /// Decimal precision for the nlos probability parameter.
        /// </summary>
        public const int NlosProbabilityPrecision = 2;

        public const string KeywordPropEnv = "PROPENV";

        /// <summary>
        /// DetectEnvironmentType compares the trimmed, lower-cased input against these names, and
        /// GetEnvironmentTypeString returns them.
        /// </summary>
        public const string EnvironmentUrban = "urban";
        public const string EnvironmentSuburban = "suburban";
        public const string EnvironmentRural = "rural";
        public const string EnvironmentOpen = "open";
        public const Environment EnvironmentDefault = Environment.Open;

        /// <summary>
        /// Derived from the stored name on each read rather than kept separately, so it always
        /// follows EnvironmentTypeName.
        /// </summary>
        public Environment EnvironmentType
        {
            get { return DetectEnvironmentType(EnvironmentTypeName.Value); }
        }


        private GsgEventParamKeyword propEnvKeyword = new GsgEventParamKeyword(KeywordPropEnv);
        public GsgEventParamString EnvironmentTypeName = new GsgEventParamString();
        /// <summary>
        /// Default 0, range 0 to 90, rounded to 2 decimals when parsed. Parse rejects a value
        /// outside the range; Set replaces it with the default.
        /// </summary>
        public GsgEventParamDouble ElevationSkyLimit = new GsgEventParamDouble(0.0, 0.0, 90.0, 2);
        public GsgEventParamDouble ElevationObstructionLimit = new GsgEventParamDouble(0.0, 0.0, 90.0, 2);
        /// <summary>
        /// Range 0 to 1 with 2 decimals, so parsing "0.456" stores 0.46.
        /// </summary>
        public GsgEventParamDouble NlosProbability = new GsgEventParamDouble(0.0, 0.0, 1.0, 2);




        /// <summary>
        /// Creates a GSG event with default values.
        /// </summary>
        public GsgEventPropEnv()
            : base(GsgEventType.PropEnv)
        {
            // Leaves a new event set, as an open environment whose three numbers are all 0.
            Set();
        }

        protected override bool ParseImpl(string[] parameters, int startIndex)
        {
            int index = startIndex;
            if (!propEnvKeyword.Parse(parameters, ref index)) return false;
            if (!EnvironmentTypeName.Parse(parameters, ref index)) return false;
            // The name is read as a plain string, so it is checked here; a token such as "forest"
            // makes parsing fail.
            if (EnvironmentType == Environment.Unknown) return false;

            // When the name is the final token, as in "PROPENV urban", the numbers become 60, 40
            // and 0.3.
            if (index == parameters.Length)
            {
                // Use defaults
                ElevationSkyLimit.Set(GetDefaultSkyLimitForEnvironmentType(EnvironmentType));
                ElevationObstructionLimit.Set(GetDefaultObstructionLimitForEnvironmentType(EnvironmentType));
                NlosProbability.Set(GetDefaultNlosProbabilityForEnvironmentType(EnvironmentType));
            }
            else
            {
                // Read parameter
                if (!ElevationSkyLimit.Parse(parameters, ref index)) return false;
                if (!ElevationObstructionLimit.Parse(parameters, ref index)) return false;
                // A sky limit of 30 with an obstruction limit of 45 is rejected.
                if (ElevationSkyLimit.Value < ElevationObstructionLimit.Value) return false;
                if (!NlosProbability.Parse(parameters, ref index)) return false;
                // Any token after the probability makes the whole event invalid.
                if (index < parameters.Length) return false;
            }

            return (true);
        }

        /// <summary>
        /// All three numbers are always written, so an event parsed in short form, with its numbers
        /// taken from defaults, is written back in full form.
        /// </summary>
        protected override string ParametersToStringImpl()
        {
            var event_string = string.Empty;
            event_string += EnvironmentTypeName.Value.ToLower();
            event_string += ' ';
            event_string += ElevationSkyLimit.ToString();
            event_string += ' ';
            event_string += ElevationObstructionLimit.ToString();
            event_string += ' ';
            event_string += NlosProbability.ToString();
            return (event_string);
        }

        protected override void ClearImpl()
        {
            propEnvKeyword.Clear();
            EnvironmentTypeName.Clear();
            ElevationSkyLimit.Clear();
            ElevationObstructionLimit.Clear();
            NlosProbability.Clear();
        }
        
        /// <summary>
        /// The constructor first runs Set(), and the initializer then replaces every parameter with
        /// a copy of this event's parameters.
        /// </summary>
        protected override GsgEvent CloneImpl()
        {
            return new GsgEventPropEnv()
            {
                propEnvKeyword = (GsgEventParamKeyword)propEnvKeyword.Clone(),
                EnvironmentTypeName = (GsgEventParamString)EnvironmentTypeName.Clone(),
                ElevationSkyLimit = (GsgEventParamDouble)ElevationSkyLimit.Clone(),
                ElevationObstructionLimit = (GsgEventParamDouble)ElevationObstructionLimit.Clone(),
                NlosProbability = (GsgEventParamDouble)NlosProbability.Clone()
            };
        }

        protected override string GetKeywordImpl()
        {
            return propEnvKeyword.ToString();
        }

        /// <summary>
        /// Of the target kinds, only scenario is accepted for this event.
        /// </summary>
        public override bool IsScenarioTargetSupported()
        {
            return true;
        }

        public override bool IsChannelTargetSupported()
        {
            return false;
        }

        public override bool IsSatelliteIdTargetSupported()
        {
            return false;
        }

        public override bool IsSatelliteSystemTargetSupported()
        {
            return false;
        }

        public override bool IsDuplicateSatelliteIdSupported()
        {
            return false;
        }

        public override bool IsSbasSatelliteIdSupported()
        {
            return false;
        }

        public override void AcceptVisitor(IGsgEventVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// The name must be set first, because EnvironmentType reads it; the defaults that follow
        /// are therefore the open values.
        /// </summary>
        public void Set()
        {
            propEnvKeyword.Set();
            EnvironmentTypeName.Set(GetEnvironmentTypeString(EnvironmentDefault));
            ElevationSkyLimit.Set(GetDefaultSkyLimitForEnvironmentType(EnvironmentType));
            ElevationObstructionLimit.Set(GetDefaultObstructionLimitForEnvironmentType(EnvironmentType));
            NlosProbability.Set(GetDefaultNlosProbabilityForEnvironmentType(EnvironmentType));
            isOk = true;
        }

        /// <summary>
        /// Each number goes through GsgEventParamDouble.Set, which replaces an out-of-range value
        /// with 0 and does not round it. The check that the sky limit is at least the obstruction
        /// limit is made only during parsing, not here.
        /// </summary>
        public void Set(Environment enviromentType, double elevationSkyLimit, double elevationObstructionLimit, double nlosProbability)
        {
            propEnvKeyword.Set();
            EnvironmentTypeName.Set(GetEnvironmentTypeString(enviromentType));
            ElevationSkyLimit.Set(elevationSkyLimit);
            ElevationObstructionLimit.Set(elevationObstructionLimit);
            NlosProbability.Set(nlosProbability);
            isOk = true;
        }


        public static Environment DetectEnvironmentType(string name)
        {
            // Trimming and lower-casing make " Urban " match Urban. A null name throws here,
            // because Trim is called on it.
            name = name.Trim().ToLowerInvariant();

            if (name == EnvironmentUrban) return Environment.Urban;
            if (name == EnvironmentSuburban) return Environment.Suburban;
            if (name == EnvironmentRural) return Environment.Rural;
            if (name == EnvironmentOpen) return Environment.Open;
            return Environment.Unknown;


        }


        public static string GetEnvironmentTypeString(Environment environmentType)
        {
            switch (environmentType)
            {
                case Environment.Urban: return (EnvironmentUrban);
                case Environment.Suburban: return (EnvironmentSuburban);
                case Environment.Rural: return (EnvironmentRural);
                case Environment.Open: return (EnvironmentOpen);
                // Unknown, or any undefined enum value, falls back to the default, so the result
                // is "open".
                default: return GetEnvironmentTypeString(GsgEventPropEnv.EnvironmentDefault);
            }
        }

        public static double GetDefaultSkyLimitForEnvironmentType(Environment environmentType)
        {
            switch (environmentType)
            {
                case Environment.Urban: return(60.0);
                case Environment.Suburban: return (40.0);
                case Environment.Rural: return (20.0);
                case Environment.Open: return (0.0);
                // Unknown resolves after one recursive call to the open value, 0.
                default: return GetDefaultSkyLimitForEnvironmentType(GsgEventPropEnv.EnvironmentDefault);
            }
        }

        public static double GetDefaultObstructionLimitForEnvironmentType(Environment environmentType)
        {
            switch (environmentType)
            {
                case Environment.Urban: return (40.0);
                case Environment.Suburban: return (30.0);
                case Environment.Rural: return (15.0);
                case Environment.Open: return (0.0);
                // Like the sky limit, the obstruction default for a given type is never above the
                // sky default, so the defaults pass the order check that parsing applies.
                default: return GetDefaultObstructionLimitForEnvironmentType(GsgEventPropEnv.EnvironmentDefault);
            }
        }

        public static double GetDefaultNlosProbabilityForEnvironmentType(Environment environmentType)
        {
            switch (environmentType)
            {
                case Environment.Urban: return (0.3);
                case Environment.Suburban: return (0.2);
                case Environment.Rural: return (0.1);
                case Environment.Open: return (0.0);
                // NLOS defaults fall from 0.3 for urban to 0 for open; Unknown gets the open
                // value.
                default: return GetDefaultNlosProbabilityForEnvironmentType(GsgEventPropEnv.EnvironmentDefault);
            }
        }
    }

}
