/*
 * Models one DUPLICATE event. The line holds a keyword, then relative range, Doppler and power
 * offsets, an effective time and an optional target channel, each kept in a bounded parameter
 * object. The constructor fills every value with its default and marks the event set. ParseImpl
 * refills the parameters from tokens in a fixed order, and ParametersToStringImpl writes them back
 * in that same order, so the two must change together. CloneImpl returns a copy with its own
 * parameter objects, and the capability overrides tell callers which targets the event accepts.
 */
namespace WelleVia.Editors.Events

{

public class GsgEventDuplicate : GsgEvent
{
    /// <summary>
    /// Private keyword. ParseImpl must match it before any value, and GetKeywordImpl returns its
    /// text, so it is not written by ParametersToStringImpl.
    /// </summary>
    GsgEventParamKeyword duplicateKeyword = new GsgEventParamKeyword("DUPLICATE");

    public const double RelRangeDefault = 0.0;
    public const double RelRangeMin = -999.999;
    public const double RelRangeMax = 999.999;
    public const int RelRangePrecision = 1;
    /// <summary>
    /// Each value is built from its Default, Min, Max and Precision constants, passed in that
    /// order. The constants are public and usable without an instance.
    /// </summary>
    public GsgEventParamDouble RelRange = new GsgEventParamDouble(RelRangeDefault, RelRangeMin, RelRangeMax, RelRangePrecision);

    public const double RelDopplerDefault = 0.0;
    public const double RelDopplerMin = -100.0;
    public const double RelDopplerMax = 100.0;
    public const int RelDopplerPrecision = 1;
    public GsgEventParamDouble RelDoppler = new GsgEventParamDouble(RelDopplerDefault, RelDopplerMin, RelDopplerMax, RelDopplerPrecision);

    public const double RelPowerDefault = 0.0;
    public const double RelPowerMin = -30.0;
    public const double RelPowerMax = 6.0;
    public const int RelPowerPrecision = 1;
    public GsgEventParamDouble RelPower = new GsgEventParamDouble(RelPowerDefault, RelPowerMin, RelPowerMax, RelPowerPrecision);

    public const double EffectiveTimeDefault = 0.0;
    public const double EffectiveTimeMin = 0.0;
    /// <summary>
    /// 3600.0 * 1000.0 gives an upper bound of 3,600,000.
    /// </summary>
    public const double EffectiveTimeMax = 3600.0 * 1000.0;
    public const int EffectiveTimePrecision = 1;
    public GsgEventParamDouble EffectiveTime = new GsgEventParamDouble(EffectiveTimeDefault, EffectiveTimeMin, EffectiveTimeMax, EffectiveTimePrecision);

    public const int TargetChannelDefault = 1;
    public const int TargetChannelMin = 1;
    public const int TargetChannelMax = 64;

    /// <summary>
    /// The only optional parameter, bounded 1 to 64. It is read only when tokens remain after
    /// EffectiveTime.
    /// </summary>
    public GsgEventParamInteger OptionalTargetChannel = new GsgEventParamInteger(TargetChannelDefault, TargetChannelMin, TargetChannelMax);

    public GsgEventDuplicate() : base(GsgEventType.Duplicate)
    {
        RelRange.Set(RelRangeDefault);
        RelDoppler.Set(RelDopplerDefault);
        RelPower.Set(RelPowerDefault);
        EffectiveTime.Set(EffectiveTimeDefault);

        // The channel is cleared rather than given its default, and ParametersToStringImpl writes
        // it only when its Ok flag is true.
        OptionalTargetChannel.Clear();

        // Marks the keyword as set and sets the base flag isOk after the defaults are in place.
        Set();
    }

    protected override bool ParseImpl(string[] parameters, int startIndex)
    {
        // A scenario-wide target fails the parse, in line with IsScenarioTargetSupported returning
        // false.
        if (IsScenarioTarget())
            return false;

        // Each Parse call advances index through ref, so the order of the calls below fixes the
        // order of fields on the line.
        int index = startIndex;

        if (!duplicateKeyword.Parse(parameters, ref index))
            return false;

        if (!RelRange.Parse(parameters, ref index))
            return false;

        if (!RelDoppler.Parse(parameters, ref index))
            return false;

        if (!RelPower.Parse(parameters, ref index))
            return false;

        if (!EffectiveTime.Parse(parameters, ref index))
            return false;

        // Any token left after EffectiveTime can only be the channel. Once the channel is read, a
        // further token makes the whole line invalid.
        if (index < parameters.Length)
        {
            if (!OptionalTargetChannel.Parse(parameters, ref index))
                return false;

            if (index < parameters.Length)
                return false;
        }

        return true;
    }

    protected override string ParametersToStringImpl()
    {
        string str = string.Empty;

        str += RelRange.ToString();
        str += ' ' + RelDoppler.ToString();
        str += ' ' + RelPower.ToString();
        str += ' ' + EffectiveTime.ToString();

        // Appended only when the channel holds a value, so a line read without a channel is
        // written back without one.
        if (OptionalTargetChannel.Ok)
            str += ' ' + OptionalTargetChannel.ToString();

        return str;
    }

    /// <summary>
    /// Clears the keyword as well as every value, including the optional channel.
    /// </summary>
    protected override void ClearImpl()
    {
        duplicateKeyword.Clear();

        OptionalTargetChannel.Clear();

        RelRange.Clear();
        RelDoppler.Clear();
        RelPower.Clear();
        EffectiveTime.Clear();
    }

    /// <summary>
    /// Starts from a fresh instance, whose constructor has already set isOk. It then replaces each
    /// parameter with a clone, so the copy and the original share no parameter objects.
    /// </summary>
    protected override GsgEvent CloneImpl()
    {
        return new GsgEventDuplicate()
        {
            duplicateKeyword = (GsgEventParamKeyword)duplicateKeyword.Clone(),

            OptionalTargetChannel = (GsgEventParamInteger)OptionalTargetChannel.Clone(),

            RelRange = (GsgEventParamDouble)RelRange.Clone(),
            RelDoppler = (GsgEventParamDouble)RelDoppler.Clone(),
            RelPower = (GsgEventParamDouble)RelPower.Clone(),
            EffectiveTime = (GsgEventParamDouble)EffectiveTime.Clone()
        };
    }

    protected override string GetKeywordImpl() => duplicateKeyword.ToString();

    /// <summary>
    /// Only channel and satellite-id targets are accepted. Scenario, satellite-system,
    /// duplicate-satellite-id and SBAS-id targets are not.
    /// </summary>
    public override bool IsScenarioTargetSupported() => false;
    public override bool IsChannelTargetSupported() => true;
    public override bool IsSatelliteIdTargetSupported() => true;
    public override bool IsSatelliteSystemTargetSupported() => false;
    public override bool IsDuplicateSatelliteIdSupported() => false;
    public override bool IsSbasSatelliteIdSupported() => false;

    public override void AcceptVisitor(IGsgEventVisitor visitor)
        => visitor.Visit(this);

    /// <summary>
    /// Marks the keyword as set and sets isOk, leaving all parameter values as they are.
    /// </summary>
    public void Set()
    {
        duplicateKeyword.Set();
        isOk = true;
    }
}

}
