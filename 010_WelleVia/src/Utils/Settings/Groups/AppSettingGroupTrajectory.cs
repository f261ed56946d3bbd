/*
 * Trajectory editor settings: map view state, visibility flags, the conversion pipeline options
 * (downsampler, smoother, interpolator, altitude, speed, stationary period), an epoch limit and
 * the NMEA sentence choice. Every parameter gets a key, a range and a default and is registered
 * through Add in the constructor. NeedToWriteRmc and NeedToWriteGga read NmeaOption and report
 * which of the two sentence types the current value selects.
 */
namespace WelleVia.Utils.Settings.Groups
{
    public class AppSettingGroupTrajectory : AppSettingGroupAbstract
    {
        /// <summary>
        /// NmeaOptionMax equals GgaOnly (2). The NmeaOption parameter and both NeedToWrite methods
        /// use the literals 0..2, not these members, so renumbering here would not change them.
        /// </summary>
        public enum NmeaOptions
        {
            RmcAndGga = 0,
            RmcOnly = 1,
            GgaOnly = 2,
            NmeaOptionMax = GgaOnly,
        }

        public readonly ConfigParamString MapCenter;
        public readonly ConfigParamInteger MapZoom;
        public readonly ConfigParamBoolean HidePanel;
        public readonly ConfigParamBoolean HideCharts;
        public readonly ConfigParamBoolean DragOnly;
        public readonly ConfigParamBoolean ShowSearch;
        public readonly ConfigParamBoolean ShowRoute;
        public readonly ConfigParamBoolean ShowCoords;

        public readonly ConfigParamInteger ConvPreset;
        public readonly ConfigParamBoolean ConvApplyDownsampler;
        public readonly ConfigParamInteger ConvDownsamplerErrorMode;
        public readonly ConfigParamDouble ConvDownsamplerErrorValue;
        public readonly ConfigParamBoolean ConvDownsamplerUseMaxSpeedChange;
        public readonly ConfigParamDouble ConvDownsamplerMaxSpeedChange;
        public readonly ConfigParamBoolean ConvApplySmoother;
        public readonly ConfigParamDouble ConvRoundingAbsoluteConstraint;
        public readonly ConfigParamDouble ConvRoundingPercentConstraint;
        public readonly ConfigParamDouble ConvMaxAngularVelocity;
        public readonly ConfigParamDouble ConvMaxVerticalVelocity;
        public readonly ConfigParamDouble ConvHeadingChangeThreshold;
        public readonly ConfigParamDouble ConvMaxAcceleration;
        public readonly ConfigParamBoolean ConvApplyInterpolator;
        public readonly ConfigParamDouble ConvInterpol;
        public readonly ConfigParamBoolean ConvApplyEqualizer;
        public readonly ConfigParamDouble ConvAltitude;
        public readonly ConfigParamDouble ConvSpeed;
        public readonly ConfigParamBoolean ConvApplyStationaryPeriod;
        public readonly ConfigParamDouble ConvStationaryPeriod;

        public readonly ConfigParamInteger MaxEpochs;
        public static readonly int ReasonablySufficientMaxEpochs = 1000 * 1000;
        private static readonly int OldestMaxEpochsLimit = 12 * 1000;
        private static readonly int CurrentGsgFirmwareEpochsLimit = 50 * 1000;

        public readonly ConfigParamInteger NmeaOption;

        public AppSettingGroupTrajectory()
        {
            // MapCenter is a text pair, "0,0" by default; zoom accepts 1..100 and starts at 1.
            Add(MapCenter = new ConfigParamString("TrajectoryMapCenter", "0,0"));
            Add(MapZoom = new ConfigParamInteger("TrajectoryMapZoom", 1, 100, 1));
            // All view flags default to false.
            Add(HidePanel = new ConfigParamBoolean("TrajectoryHidePanel", false));
            Add(HideCharts = new ConfigParamBoolean("TrajectoryHideCharts", false));
            Add(DragOnly = new ConfigParamBoolean("TrajectoryDragOnly", false));
            Add(ShowSearch = new ConfigParamBoolean("TrajectoryShowSearch", false));
            Add(ShowRoute = new ConfigParamBoolean("TrajectoryShowRoute", false));
            Add(ShowCoords = new ConfigParamBoolean("TrajectoryShowCoords", false));

            // Preset accepts 0..2 with a default of 0.
            Add(ConvPreset = new ConfigParamInteger("TrajectoryConvPreset", 0, 2, 0));
            Add(ConvApplyDownsampler = new ConfigParamBoolean("TrajectoryConvApplyDownsampler", true));
            // Error mode is bounded only by int.MaxValue and defaults to 0.
            Add(ConvDownsamplerErrorMode = new ConfigParamInteger("TrajectoryConvDownsamplerErrorMode", 0, int.MaxValue, 0));
            // Error value and max speed change both accept 0.1..10000, with defaults of 5 and 10.
            Add(ConvDownsamplerErrorValue = new ConfigParamDouble("TrajectoryConvDownsamplerErrorValue", 0.1, 10 * 1000, 5));
            Add(ConvDownsamplerUseMaxSpeedChange = new ConfigParamBoolean("TrajectoryConvDownsamplerUseMaxSpeedChange", false));
            Add(ConvDownsamplerMaxSpeedChange = new ConfigParamDouble("TrajectoryConvDownsamplerMaxSpeedChange", 0.1, 10 * 1000, 10));
            Add(ConvApplySmoother = new ConfigParamBoolean("TrajectoryConvApplySmoother", true));
            // Absolute constraint accepts 0.1..2000000 (default 50); percent constraint accepts
            // 0.1..100 (default 50).
            Add(ConvRoundingAbsoluteConstraint = new ConfigParamDouble("TrajectoryConvRoundingAbsoluteConstraint", 0.1, 2 * 1000 * 1000, 50));
            Add(ConvRoundingPercentConstraint = new ConfigParamDouble("TrajectoryConvRoundingPercentConstraint", 0.1, 100, 50));
            // Angular velocity accepts 0.1..3600 (default 10), vertical velocity 0.01..2000000
            // (default 20), heading threshold 0.1..360 (default 5) and acceleration 0.1..500
            // (default 1).
            Add(ConvMaxAngularVelocity = new ConfigParamDouble("TrajectoryConvMaxAngularVelocity", 0.1, 60 * 60, 10));
            Add(ConvMaxVerticalVelocity = new ConfigParamDouble("TrajectoryConvMaxVerticalVelocity", 0.01, 2 * 1000 * 1000, 20));
            Add(ConvHeadingChangeThreshold = new ConfigParamDouble("TrajectoryConvHeadingChangeThreshold", 0.1, 360, 5));
            Add(ConvMaxAcceleration = new ConfigParamDouble("TrajectoryConvMaxAcceleration", 0.1, 500, 1));
            Add(ConvApplyInterpolator = new ConfigParamBoolean("TrajectoryConvApplyInterpolator", true));
            // Interpolation value accepts 0.1..3600 and defaults to 1.
            Add(ConvInterpol = new ConfigParamDouble("TrajectoryConvInterpol", 0.1, 60 * 60, 1));
            // Altitude accepts -1000..20200000 (default 0); speed accepts 0..20000 (default 10).
            Add(ConvAltitude = new ConfigParamDouble("TrajectoryConvAltitude", -1000, 20.2 * 1000 * 1000, 0));
            Add(ConvSpeed = new ConfigParamDouble("TrajectoryConvSpeed", 0, 20 * 1000, 10));
            Add(ConvApplyStationaryPeriod = new ConfigParamBoolean("TrajectoryConvApplyStationaryPeriod", true));
            // Stationary period accepts 1..3600 (default 10); the downsampler, smoother,
            // interpolator and stationary-period switches all default to true.
            Add(ConvStationaryPeriod = new ConfigParamDouble("TrajectoryConvStationaryPeriod", 1, 60 * 60, 10));

            // Range 12000..1000000 with a default of 50000, taken from the three constants above.
            Add(MaxEpochs = new ConfigParamInteger("MaxEpochs", OldestMaxEpochsLimit, ReasonablySufficientMaxEpochs, CurrentGsgFirmwareEpochsLimit));
            Add(NmeaOption = new ConfigParamInteger("NmeaOption", 0, 2, 0));
        }

        /// <summary>
        /// Option 0 (RmcAndGga) or 1 (RmcOnly) gives true; any other value, including 2, gives
        /// false.
        /// </summary>
        public bool NeedToWriteRmc() => NmeaOption.Value == 0 || NmeaOption.Value == 1;
        /// <summary>
        /// Option 0 or 2 (GgaOnly) gives true, so for option 0 both methods return true.
        /// </summary>
        public bool NeedToWriteGga() => NmeaOption.Value == 0 || NmeaOption.Value == 2;
    }
}
