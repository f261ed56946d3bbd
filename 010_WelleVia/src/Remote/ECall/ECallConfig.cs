/*
 * Holds the settings for a compliance test run: the standard, one section per test family, and
 * shared logging options. Each section carries its own enable flags, and IsAnythingEnabled
 * combines them to tell whether any test would run. All members are public fields on value types,
 * so copies of the config are independent and a default instance has every test disabled.
 */
using System;
using GeoSim;

namespace WelleVia.Remote.ECall
{
    public struct ECallConfig
    {
        public ECallStandard Standard;

        public struct ECallStaticConfig
        {
            public bool CombinedEnabled;
            public bool GalileoOnlyEnabled;
            public bool GpsOnlyEnabled;
            public bool GlonassOnlyEnabled;

            /// <summary>
            /// Per-run adjustments shared by the static tests and both dynamic test families.
            /// </summary>
            public struct OverrideOpions
            {
                /// <summary>
                /// Nullable, so readers must check HasValue before using the duration.
                /// </summary>
                public TimeSpan? ScenarioDurationOverriden;
                public bool ExcludeNmeaChecksFromCombinedTest;
                public bool FirstFixWithGpsRequired;
                public TimeSpan DropPositionsAfterFirstFixDuration;
                public TimeSpan NmeaNonCriticalMissingInterval;
            }

            public OverrideOpions Overrides;

            /// <summary>
            /// True when at least one of the four constellation modes is on; the overrides play no
            /// part.
            /// </summary>
            public bool IsAnythingEnabeled()
            {
                return this.CombinedEnabled
                    || this.GalileoOnlyEnabled
                    || this.GpsOnlyEnabled
                    || this.GlonassOnlyEnabled;
            }
        }

        public ECallStaticConfig StaticTestsConfig;

        public struct DynamicCasesConfig
        {
            public bool Enabled;
            /// <summary>
            /// Reuses the static tests' override type, so the dynamic families take the same
            /// adjustments.
            /// </summary>
            public ECallStaticConfig.OverrideOpions Overrides;
        }

        public DynamicCasesConfig DynamicNormalTestsConfig;
        public DynamicCasesConfig DynamicUrbanCanyonTestsConfig;

        public struct TimeToFirstFixCasesConfig
        {
            public bool Minus130DbmEnabled;
            public bool Minus140DbmEnabled;
            public int? Iterations;

            /// <summary>
            /// Looks only at the two signal-level flags; Iterations does not count as enabling
            /// anything.
            /// </summary>
            public bool IsAnythingEnabled()
            {
                return this.Minus130DbmEnabled || this.Minus140DbmEnabled;
            }
        }

        public TimeToFirstFixCasesConfig TimeToFirstFixTestsConfig;

        public struct ReAcqCasesConfig
        {
            public bool Enabled;
            public int? Iterations;
            public TimeSpan? TimeToWaitForSolution;
        }

        public ReAcqCasesConfig ReAcqTestsConfig;

        public struct SensitivityCasesConfig
        {
            public bool Enabled;
            public TimeSpan? TimeToWaitBeforeInitialPowerDown;
            public TimeSpan? TimeToMonitorForSolutionAvailable;
            public TimeSpan? TimeToWaitBeforeAntennaDisconnection;
        }

        public SensitivityCasesConfig SensitivityConfig;

        public struct CommonOptions
        {
            public bool LogPositionErrors;
            public string DataLogFolder;
            public string LogFilesId;
            public bool LogReceiverRawStream;
        }

        public CommonOptions CommonOptionsConfig;

        /// <summary>
        /// Standard and CommonOptionsConfig are not checked, so a config with only logging options
        /// set still returns false. Static and time-to-first-fix sections are judged by their own
        /// helpers, the rest by their single Enabled flag.
        /// </summary>
        public bool IsAnythingEnabled()
        {
            return this.StaticTestsConfig.IsAnythingEnabeled()
                || this.DynamicNormalTestsConfig.Enabled
                || this.DynamicUrbanCanyonTestsConfig.Enabled
                || this.TimeToFirstFixTestsConfig.IsAnythingEnabled()
                || this.ReAcqTestsConfig.Enabled
                || this.SensitivityConfig.Enabled
                ;
        }
    }
}
