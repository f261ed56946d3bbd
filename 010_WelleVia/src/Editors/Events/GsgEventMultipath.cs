/*
 * Models one MULTIPATH event. After the keyword come three groups of relative value, change and
 * interval, for range, Doppler and power in that order, then an optional instance number. The
 * constructor sets all nine values to their defaults and leaves the instance cleared. ParseImpl
 * reads the tokens in that fixed sequence through one shared index, and ParametersToStringImpl
 * writes them in the same sequence, so the field order must stay the same in both and in
 * CloneImpl. The capability overrides match the duplicate event, except that duplicate satellite
 * ids are accepted here.
 */
namespace WelleVia.Editors.Events

{

public class GsgEventMultipath : GsgEvent
{
    /// <summary>
    /// Private keyword, matched before any value and returned by GetKeywordImpl rather than written
    /// among the parameters.
    /// </summary>
    GsgEventParamKeyword multipathKeyword = new GsgEventParamKeyword("MULTIPATH");

    public const double RelRangeDefault = 0.0;
    public const double RelRangeMin = -999.999;
    public const double RelRangeMax = 999.999;
    public const int RelRangePrecision = 1;
    /// <summary>
    /// Each value is built from its Default, Min, Max and Precision constants in that order.
    /// RelRange allows -999.999 to 999.999, which is wider than the change values below.
    /// </summary>
    public GsgEventParamDouble RelRange = new GsgEventParamDouble(RelRangeDefault, RelRangeMin, RelRangeMax, RelRangePrecision);

    public const double RangeChangeDefault = 0.0;
    public const double RangeChangeMin = -99.9999;
    public const double RangeChangeMax = 99.9999;
    public const int RangeChangePrecision = 1;
    /// <summary>
    /// RangeChange, RelDoppler and DopplerChange all share the bounds -99.9999 to 99.9999.
    /// </summary>
    public GsgEventParamDouble RangeChange = new GsgEventParamDouble(RangeChangeDefault, RangeChangeMin, RangeChangeMax, RangeChangePrecision);

    public const double RangeIntervalDefault = 0.0;
    public const double RangeIntervalMin = 0.0;
    public const double RangeIntervalMax = 600.0;
    public const int RangeIntervalPrecision = 1;
    /// <summary>
    /// The three interval values share the range 0 to 600 and can't be negative, unlike the value
    /// and change parameters next to them.
    /// </summary>
    public GsgEventParamDouble RangeInterval = new GsgEventParamDouble(RangeIntervalDefault, RangeIntervalMin, RangeIntervalMax, RangeIntervalPrecision);

    public const double RelDopplerDefault = 0.0;
    public const double RelDopplerMin = -99.9999;
    public const double RelDopplerMax = 99.9999;
    public const int RelDopplerPrecision = 1;
    public GsgEventParamDouble RelDoppler = new GsgEventParamDouble(RelDopplerDefault, RelDopplerMin, RelDopplerMax, RelDopplerPrecision);

    public const double DopplerChangeDefault = 0.0;
    public const double DopplerChangeMin = -99.9999;
    public const double DopplerChangeMax = 99.9999;
    public const int DopplerChangePrecision = 1;
    public GsgEventParamDouble DopplerChange = new GsgEventParamDouble(DopplerChangeDefault, DopplerChangeMin, DopplerChangeMax, DopplerChangePrecision);

    public const double DopplerIntervalDefault = 0.0;
    public const double DopplerIntervalMin = 0.0;
    public const double DopplerIntervalMax = 600.0;
    public const int DopplerIntervalPrecision = 1;
    public GsgEventParamDouble DopplerInterval = new GsgEventParamDouble(DopplerIntervalDefault, DopplerIntervalMin, DopplerIntervalMax, DopplerIntervalPrecision);

    public const double RelPowerDefault = 0.0;
    public const double RelPowerMin = -30.0;
    public const double RelPowerMax = 6.0;
    public const int RelPowerPrecision = 1;
    /// <summary>
    /// RelPower and PowerChange share the bounds -30 to 6, so positive values are capped far closer
    /// to zero than negative ones.
    /// </summary>
    public GsgEventParamDouble RelPower = new GsgEventParamDouble(RelPowerDefault, RelPowerMin, RelPowerMax, RelPowerPrecision);

    public const double PowerChangeDefault = 0.0;
    public const double PowerChangeMin = -30.0;
    public const double PowerChangeMax = 6.0;
    public const int PowerChangePrecision = 1;
    public GsgEventParamDouble PowerChange = new GsgEventParamDouble(PowerChangeDefault, PowerChangeMin, PowerChangeMax, PowerChangePrecision);

    public const double PowerIntervalDefault = 0.0;
    public const double PowerIntervalMin = 0.0;
    public const double PowerIntervalMax = 600.0;
    public const int PowerIntervalPrecision = 1;
    public GsgEventParamDouble PowerInterval = new GsgEventParamDouble(PowerIntervalDefault, PowerIntervalMin, PowerIntervalMax, PowerIntervalPrecision);

    public const int InstanceDefault = 1;
    public const int InstanceMin = 1;
    public const int InstanceMax = 8;
    /// <summary>
    /// Optional trailing value from 1 to 8. Its default of 1 lives only in the parameter object,
    /// because the constructor clears it.
    /// </summary>
    public GsgEventParamInteger OptionalInstance = new GsgEventParamInteger(InstanceDefault, InstanceMin, InstanceMax);

    public GsgEventMultipath() : base(GsgEventType.Multipath)
    {
        RelRange.Set(RelRangeDefault);
        RangeChange.Set(RangeChangeDefault);
        RangeInterval.Set(RangeIntervalDefault);
        RelDoppler.Set(RelDopplerDefault);
        DopplerChange.Set(DopplerChangeDefault);
        DopplerInterval.Set(DopplerIntervalDefault);
        RelPower.Set(RelPowerDefault);
        PowerChange.Set(PowerChangeDefault);
        PowerInterval.Set(PowerIntervalDefault);

        // Cleared rather than set, and ParametersToStringImpl writes it only when its Ok flag is
        // true.
        OptionalInstance.Clear();

        // Marks the keyword as set and sets the base flag isOk once every default is in place.
        Set();
    }

    protected override bool ParseImpl(string[] parameters, int startIndex)
    {
        // A scenario-wide target fails the parse, in line with IsScenarioTargetSupported returning
        // false.
        if (IsScenarioTarget())
            return false;

        // Each Parse call below advances index through ref. Reordering the calls changes which
        // token each field reads.
        int index = startIndex;

        // The keyword must match first. Otherwise the line belongs to another event type and false
        // is returned.
        if (!multipathKeyword.Parse(parameters, ref index))
            return false;

        if (!RelRange.Parse(parameters, ref index))
            return false;

        if (!RangeChange.Parse(parameters, ref index))
            return false;

        if (!RangeInterval.Parse(parameters, ref index))
            return false;

        if (!RelDoppler.Parse(parameters, ref index))
            return false;

        if (!DopplerChange.Parse(parameters, ref index))
            return false;

        if (!DopplerInterval.Parse(parameters, ref index))
            return false;

        if (!RelPower.Parse(parameters, ref index))
            return false;

        if (!PowerChange.Parse(parameters, ref index))
            return false;

        if (!PowerInterval.Parse(parameters, ref index))
            return false;

        // If tokens remain after PowerInterval, the next one is read as the instance. If anything
        // is still left after that, false is returned, so at most one trailing value is accepted.
        if (index < parameters.Length)
        {
            if (!OptionalInstance.Parse(parameters, ref index))
                return false;

            if (index < parameters.Length)
                return false;
        }

        return true;
    }

    protected override string ParametersToStringImpl()
    {
        string str = string.Empty;

        // The first value has no leading space; every later one is prefixed with a single space,
        // giving nine space-separated values.
        str += RelRange.ToString();
        str += ' ' + RangeChange.ToString();
        str += ' ' + RangeInterval.ToString();
        str += ' ' + RelDoppler.ToString();
        str += ' ' + DopplerChange.ToString();
        str += ' ' + DopplerInterval.ToString();
        str += ' ' + RelPower.ToString();
        str += ' ' + PowerChange.ToString();
        str += ' ' + PowerInterval.ToString();

        // The instance is appended only when it holds a value, so a line without one is written
        // back without one.
        if (OptionalInstance.Ok)
            str += ' ' + OptionalInstance.ToString();

        return str;
    }

    protected override void ClearImpl()
    {
        // Clears the keyword as well as all ten parameters, including the optional instance.
        multipathKeyword.Clear();

        OptionalInstance.Clear();

        RelRange.Clear();
        RangeChange.Clear();
        RangeInterval.Clear();
        RelDoppler.Clear();
        DopplerChange.Clear();
        DopplerInterval.Clear();
        RelPower.Clear();
        PowerChange.Clear();
        PowerInterval.Clear();
    }

    protected override GsgEvent CloneImpl()
    {
        // The new instance's constructor sets isOk and builds default parameters. The initializer
        // then swaps each one for a clone of this event's parameter, so edits to the copy don't
        // reach the original.
        return new GsgEventMultipath()
        {
            multipathKeyword = (GsgEventParamKeyword)multipathKeyword.Clone(),

            OptionalInstance = (GsgEventParamInteger)OptionalInstance.Clone(),

            RelRange = (GsgEventParamDouble)RelRange.Clone(),
            RangeChange = (GsgEventParamDouble)RangeChange.Clone(),
            RangeInterval = (GsgEventParamDouble)RangeInterval.Clone(),
            RelDoppler = (GsgEventParamDouble)RelDoppler.Clone(),
            DopplerChange = (GsgEventParamDouble)DopplerChange.Clone(),
            DopplerInterval = (GsgEventParamDouble)DopplerInterval.Clone(),
            RelPower = (GsgEventParamDouble)RelPower.Clone(),
            PowerChange = (GsgEventParamDouble)PowerChange.Clone(),
            PowerInterval = (GsgEventParamDouble)PowerInterval.Clone()
        };
    }

    protected override string GetKeywordImpl() => multipathKeyword.ToString();

    /// <summary>
    /// Channel, satellite-id and duplicate-satellite-id targets are accepted. Scenario,
    /// satellite-system and SBAS-id targets are not.
    /// </summary>
    public override bool IsScenarioTargetSupported() => false;
    public override bool IsChannelTargetSupported() => true;
    public override bool IsSatelliteIdTargetSupported() => true;
    public override bool IsSatelliteSystemTargetSupported() => false;
    public override bool IsDuplicateSatelliteIdSupported() => true;
    public override bool IsSbasSatelliteIdSupported() => false;

    public override void AcceptVisitor(IGsgEventVisitor visitor)
        => visitor.Visit(this);

    /// <summary>
    /// Marks the keyword as set and sets isOk, leaving the parameter values untouched.
    /// </summary>
    public void Set()
    {
        multipathKeyword.Set();
        isOk = true;
    }
}

}
