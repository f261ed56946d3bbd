/*
 * Derives feature flags once, at construction, by comparing a GSG firmware version against minimum
 * versions; flags that share a threshold are assigned together. 7.0.7, 7.1.5, 7.2.5 and 7.5.1 are
 * inclusive minimums. The reference power command needs a version above 8.1.1, or exactly 8.1.1
 * with the suffix "update1". Example: 7.2.5 enables only the first five flags, and 8.1.1 without a
 * suffix enables every flag except refPowerCmdSupported.
 */
namespace WelleVia.Remote.Device.Core
{
    public struct GsgFeatures
    {
        public readonly bool powerOnOffSupported;
        public readonly bool extendedDateTimeSupported;
        public readonly bool scenDurationSupported;
        public readonly bool powerForIndividualGnssAndSatSupported;
        public readonly bool scenarioQueryWithTypeSupported;
        public readonly bool scenarioForcedNtpSyncSupported;
        public readonly bool extendedScenExecutionStateReportingSupported;
        public readonly bool SafeClsRstOnScenarioStart;
        public readonly bool refPowerCmdSupported;
        public GsgFeatures(GsgFirmwareVersion version)
        {
            powerOnOffSupported = extendedDateTimeSupported = scenDurationSupported = GsgFirmwareVersion.CheckVersion(version, GsgFirmwareVersion.CompareType.GreaterEqual, new GsgFirmwareVersion(7, 0, 7));
            powerForIndividualGnssAndSatSupported = GsgFirmwareVersion.CheckVersion(version, GsgFirmwareVersion.CompareType.GreaterEqual, new GsgFirmwareVersion(7, 1, 5));
            scenarioQueryWithTypeSupported = GsgFirmwareVersion.CheckVersion(version, GsgFirmwareVersion.CompareType.GreaterEqual, new GsgFirmwareVersion(7, 2, 5));
            scenarioForcedNtpSyncSupported = extendedScenExecutionStateReportingSupported = SafeClsRstOnScenarioStart = GsgFirmwareVersion.CheckVersion(version, GsgFirmwareVersion.CompareType.GreaterEqual, new GsgFirmwareVersion(7, 5, 1));
            refPowerCmdSupported = GsgFirmwareVersion.CheckVersion(version, GsgFirmwareVersion.CompareType.Greater, new GsgFirmwareVersion(8, 1, 1))
                || (GsgFirmwareVersion.CheckVersion(version, GsgFirmwareVersion.CompareType.Equal, new GsgFirmwareVersion(8, 1, 1)) && version.VersionSuffix == "update1");
        }
    }
}
