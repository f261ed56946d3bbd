/*
 * PRN integer whose limits follow the selected constellation. It starts as GPS with value 3, and
 * SetPrnType moves the limits and clamps the value into them.
 */
using TalriTiaNmea.BaseTypes;

namespace WelleVia.Utils.Parameters
{
    public class ParamSatPrn : ParamInteger
    {
        public GnssType Gnss { get; private set; }

        public ParamSatPrn(string name, char separator)
            : base(name, separator, GnssDescription.GetPrnMin(GnssType.Gps), GnssDescription.GetPrnMax(GnssType.Gps), GnssDescription.GetPrnMin(GnssType.Gps))
        {
            Gnss = GnssType.Gps;
            // Replaces the default of the GPS minimum passed to the base.
            Value = 3;
        }

        public void SetPrnType(GnssType type)
        {
            MinValue = GnssDescription.GetPrnMin(type);
            MaxValue = GnssDescription.GetPrnMax(type);
            Gnss = type;
            // The limits are updated first, so the clamp uses the new constellation's range.
            if (Value < MinValue)
                Value = MinValue;
            if (Value > MaxValue)
                Value = MaxValue;
        }
    }
}
