/*
 * Represents a relative power event: the RELPOWER keyword, a power value from -100 to 100 that is
 * rounded to one decimal when parsed, and an optional 0/1 flag. Parsing requires the keyword and
 * the value, reads the flag only if another token remains, and rejects anything after that.
 * Formatting writes the value, plus " 1" only when the flag is set and true. All four target kinds
 * and SBAS satellite ids are accepted; duplicate satellite ids are not.
 */
using System.Text;

namespace WelleVia.Editors.Events
{
    /// <summary>
    /// This class implements GSG event for GPSSimGUI RELPOWER keyword.
    /// 
    /// GsgEventRelPower can be used with the following target:
    ///   1. Scenario.
    ///   2. Channel.
    ///   3. SatelliteId.
    ///   4. SatelliteSystem.
    /// 
    /// Each object of GsgEventRelPower expresses exacly one target.
    /// 
    /// The class by default uses the following values:
    /// Target[0]: Scenario target; no parameter.
    /// RelPower: 0.0 dB; no unit specified.
    /// OptionalDontAdjustNoisePower; false
    /// </summary>
    public class GsgEventRelPower : GsgEvent
    {
        private GsgEventParamKeyword relPowerKeyword = new GsgEventParamKeyword("RELPOWER");

        public const double RelPowerMin = -100.0;

        public const double RelPowerMax = 100.0;

        public const double RelPowerDefault = 0.0;

        public const int RelPowerPrecision = 1;

        /// <summary>
        /// Parsing "3.14" stores 3.1, and "150" fails because it is above the maximum.
        /// </summary>
        public GsgEventParamDouble RelPower = new GsgEventParamDouble(RelPowerDefault, RelPowerMin, RelPowerMax, RelPowerPrecision);

        private const bool DontAdjustNoiseDefault = false;

        public GsgEventParamBoolean OptionalDontAdjustNoisePower = new GsgEventParamBoolean(DontAdjustNoiseDefault);


        /// <summary>
        /// Creates a GSG event with default values.
        /// </summary>
        public GsgEventRelPower()
            : base(GsgEventType.RelPower)
        {
            // Leaves a new event set, with power 0.0 and a false flag.
            Set(RelPowerDefault, DontAdjustNoiseDefault);
        }

        protected override bool ParseImpl(string[] parameters, int startIndex)
        {
            int index = startIndex;
            if (!relPowerKeyword.Parse(parameters, ref index)) return (false);
            if (!RelPower.Parse(parameters, ref index)) return (false);
            // "RELPOWER -3" and "RELPOWER -3 1" both parse, while "RELPOWER -3 2" fails because
            // the flag accepts only 0 or 1.
            if (index < parameters.Length)
                if (!OptionalDontAdjustNoisePower.Parse(parameters, ref index)) return (false);
            // Any token after the flag makes the event invalid.
            if (index < parameters.Length) return (false);
            return (true);
        }

        protected override string ParametersToStringImpl()
        {
            StringBuilder eventBuilder = new StringBuilder();
            eventBuilder.Append(RelPower.ToString());
            // A false flag is left out; parsing the text back without a flag yields the same false
            // default.
            if (OptionalDontAdjustNoisePower.Ok && OptionalDontAdjustNoisePower.Value)
            {
                eventBuilder.Append(" ");
                // The flag is already known to be true inside this block, so this always appends
                // 1.
                eventBuilder.Append(OptionalDontAdjustNoisePower.Value ? 1 : 0);
            }
            return (eventBuilder.ToString());
        }

        protected override void ClearImpl()
        {
            relPowerKeyword.Clear();
            RelPower.Clear();
            OptionalDontAdjustNoisePower.Clear();
        }

        protected override GsgEvent CloneImpl()
        {
            // The constructor applies the defaults first, and the initializer then replaces them
            // with copies of this event's parameters.
            return new GsgEventRelPower()
            {
                relPowerKeyword = (GsgEventParamKeyword)relPowerKeyword.Clone(),
                RelPower = (GsgEventParamDouble)RelPower.Clone(),
                OptionalDontAdjustNoisePower = (GsgEventParamBoolean)OptionalDontAdjustNoisePower.Clone()
            };
        }

        protected override string GetKeywordImpl()
        {
            return relPowerKeyword.ToString();
        }

        public override bool IsScenarioTargetSupported()
        {
            return true;
        }

        public override bool IsChannelTargetSupported()
        {
            return true;
        }

        public override bool IsSatelliteIdTargetSupported()
        {
            return true;
        }

        public override bool IsSatelliteSystemTargetSupported()
        {
            return true;
        }

        public override bool IsDuplicateSatelliteIdSupported()
        {
            return false;
        }

        public override bool IsSbasSatelliteIdSupported()
        {
            return true;
        }

        public override void AcceptVisitor(IGsgEventVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// A power value outside -100 to 100 is replaced with 0.0, and values are not rounded here
        /// as they are when parsed.
        /// </summary>
        public void Set(double value, bool dontAdjustNoise)
        {
            RelPower.Set(value);
            relPowerKeyword.Set();
            OptionalDontAdjustNoisePower.Set(dontAdjustNoise);
            isOk = true;
        }
    }
}
