// Application strings - Auto generated file.

using TalriTiaAppUtilities.Translation;

namespace WelleVia.Translation
{
    /// <summary>
    /// Texts of the WelleVia models, device tools and errors, by tag.
    /// </summary>
    public class WelleViaTranslation: TranslationModule<WelleViaTranslation>
    {
        static WelleViaTranslation() { DoInitialize("WelleViaTranslation"); }

        public static string Translate(string tag) { return DoTranslate(tag); }
        public static bool HasTranslation(string tag) { return DoHasTranslation(tag); }

        public static string AdvLogGpsSowTime() { return Translate("AdvLogGpsSowTime"); }
        public static string AdvLogNavMessageData() { return Translate("AdvLogNavMessageData"); }
        public static string AdvLogNavMessageFormat() { return Translate("AdvLogNavMessageFormat"); }
        public static string AdvLogNavMessagePageId() { return Translate("AdvLogNavMessagePageId"); }
        public static string AdvLogNavMessageSignalType() { return Translate("AdvLogNavMessageSignalType"); }
        public static string AdvLogNavMessageSubframeId() { return Translate("AdvLogNavMessageSubframeId"); }
        public static string AdvLogSatelliteDopplerShiftL1() { return Translate("AdvLogSatelliteDopplerShiftL1"); }
        public static string AdvLogSatelliteDopplerShiftRateL1() { return Translate("AdvLogSatelliteDopplerShiftRateL1"); }
        public static string AdvLogSatelliteEcefPosX() { return Translate("AdvLogSatelliteEcefPosX"); }
        public static string AdvLogSatelliteEcefPosY() { return Translate("AdvLogSatelliteEcefPosY"); }
        public static string AdvLogSatelliteEcefPosZ() { return Translate("AdvLogSatelliteEcefPosZ"); }
        public static string AdvLogSatelliteIdLabel() { return Translate("AdvLogSatelliteIdLabel"); }
        public static string AdvLogSatellitePseudoRangeL1() { return Translate("AdvLogSatellitePseudoRangeL1"); }
        public static string AdvLogSatellitePseudoRangeRateL1() { return Translate("AdvLogSatellitePseudoRangeRateL1"); }
        public static string AdvLogScenarioTimeLabel() { return Translate("AdvLogScenarioTimeLabel"); }
        public static string AdvLogUtcTime() { return Translate("AdvLogUtcTime"); }
        public static string CannotConfigureReceiver() { return Translate("CannotConfigureReceiver"); }
        public static string ComPortErrBusy() { return Translate("ComPortErrBusy"); }
        public static string ComPortErrRead() { return Translate("ComPortErrRead"); }
        public static string CommandAcceleration() { return Translate("CommandAcceleration"); }
        public static string CommandDPryAttitude() { return Translate("CommandDPryAttitude"); }
        public static string CommandDPryRate() { return Translate("CommandDPryRate"); }
        public static string CommandEcefAccel() { return Translate("CommandEcefAccel"); }
        public static string CommandEcefPosition() { return Translate("CommandEcefPosition"); }
        public static string CommandEcefVelocity() { return Translate("CommandEcefVelocity"); }
        public static string CommandEnuAccel() { return Translate("CommandEnuAccel"); }
        public static string CommandEnuVelocity() { return Translate("CommandEnuVelocity"); }
        public static string CommandHeading() { return Translate("CommandHeading"); }
        public static string CommandKeepGoing() { return Translate("CommandKeepGoing"); }
        public static string CommandKeplerOrbit() { return Translate("CommandKeplerOrbit"); }
        public static string CommandPosition() { return Translate("CommandPosition"); }
        public static string CommandPryAttitude() { return Translate("CommandPryAttitude"); }
        public static string CommandPryRate() { return Translate("CommandPryRate"); }
        public static string CommandRateHeading() { return Translate("CommandRateHeading"); }
        public static string CommandSpeed() { return Translate("CommandSpeed"); }
        public static string CommandTurningRadius() { return Translate("CommandTurningRadius"); }
        public static string CommandVAccel() { return Translate("CommandVAccel"); }
        public static string CommandVSpeed() { return Translate("CommandVSpeed"); }
        public static string CommandVelocity() { return Translate("CommandVelocity"); }
        public static string ErrAdvancedLogCantBeUsedWithCurrentFirmware() { return Translate("ErrAdvancedLogCantBeUsedWithCurrentFirmware"); }
        public static string ErrAdvancedNavMsgLogCantBeUsedWithCurrentFirmware() { return Translate("ErrAdvancedNavMsgLogCantBeUsedWithCurrentFirmware"); }
        public static string ErrCantDetermineFileType() { return Translate("ErrCantDetermineFileType"); }
        public static string ErrCantPerformOperationWhileScenarioIsRunning() { return Translate("ErrCantPerformOperationWhileScenarioIsRunning"); }
        public static string ErrDevConnection() { return Translate("ErrDevConnection"); }
        public static string ErrDevConnectionLost() { return Translate("ErrDevConnectionLost"); }
        public static string ErrDevConnectionRsrcLocked() { return Translate("ErrDevConnectionRsrcLocked"); }
        public static string ErrDevConnectionRsrcNotFound() { return Translate("ErrDevConnectionRsrcNotFound"); }
        public static string ErrDevConnectionTimeout() { return Translate("ErrDevConnectionTimeout"); }
        public static string ErrDevSystError() { return Translate("ErrDevSystError"); }
        public static string ErrFileAlreadyExist() { return Translate("ErrFileAlreadyExist"); }
        public static string ErrLicenceExpired() { return Translate("ErrLicenceExpired"); }
        public static string ErrUncompatibleVersion() { return Translate("ErrUncompatibleVersion"); }
        public static string ErrorCurrentDirIsNotSuitableForGivenFileType() { return Translate("ErrorCurrentDirIsNotSuitableForGivenFileType"); }
        public static string GsgUnitErrDisconnectedOrTurnedOff() { return Translate("GsgUnitErrDisconnectedOrTurnedOff"); }
        public static string GsgUnitErrScpiErrorsDetected() { return Translate("GsgUnitErrScpiErrorsDetected"); }
        public static string GsgUnitErrUnknownDevice() { return Translate("GsgUnitErrUnknownDevice"); }
        public static string RecorderErrOutputFileWriteError() { return Translate("RecorderErrOutputFileWriteError"); }
        public static string RsgCommandAccEastLabel() { return Translate("RsgCommandAccEastLabel"); }
        public static string RsgCommandAccNorthLabel() { return Translate("RsgCommandAccNorthLabel"); }
        public static string RsgCommandAccUpLabel() { return Translate("RsgCommandAccUpLabel"); }
        public static string RsgCommandAccelerationLabel() { return Translate("RsgCommandAccelerationLabel"); }
        public static string RsgCommandAltitudeLabel() { return Translate("RsgCommandAltitudeLabel"); }
        public static string RsgCommandHeadingLabel() { return Translate("RsgCommandHeadingLabel"); }
        public static string RsgCommandKeepGoingLabel() { return Translate("RsgCommandKeepGoingLabel"); }
        public static string RsgCommandKeplerOrbitArgumentOfPerigeeDescLabel() { return Translate("RsgCommandKeplerOrbitArgumentOfPerigeeDescLabel"); }
        public static string RsgCommandKeplerOrbitAscensionOfAscendingNodeLabel() { return Translate("RsgCommandKeplerOrbitAscensionOfAscendingNodeLabel"); }
        public static string RsgCommandKeplerOrbitEccentricityLabel() { return Translate("RsgCommandKeplerOrbitEccentricityLabel"); }
        public static string RsgCommandKeplerOrbitInclinationLabel() { return Translate("RsgCommandKeplerOrbitInclinationLabel"); }
        public static string RsgCommandKeplerOrbitMeanAnomalyLabel() { return Translate("RsgCommandKeplerOrbitMeanAnomalyLabel"); }
        public static string RsgCommandKeplerOrbitSemiMajorAxisLabel() { return Translate("RsgCommandKeplerOrbitSemiMajorAxisLabel"); }
        public static string RsgCommandLatitudeLabel() { return Translate("RsgCommandLatitudeLabel"); }
        public static string RsgCommandLongitudeLabel() { return Translate("RsgCommandLongitudeLabel"); }
        public static string RsgCommandPitchLabel() { return Translate("RsgCommandPitchLabel"); }
        public static string RsgCommandRateHeadingLabel() { return Translate("RsgCommandRateHeadingLabel"); }
        public static string RsgCommandRatePitchLabel() { return Translate("RsgCommandRatePitchLabel"); }
        public static string RsgCommandRateRollLabel() { return Translate("RsgCommandRateRollLabel"); }
        public static string RsgCommandRateYawLabel() { return Translate("RsgCommandRateYawLabel"); }
        public static string RsgCommandRecordIdLabel() { return Translate("RsgCommandRecordIdLabel"); }
        public static string RsgCommandRecordTypeLabel() { return Translate("RsgCommandRecordTypeLabel"); }
        public static string RsgCommandRollLabel() { return Translate("RsgCommandRollLabel"); }
        public static string RsgCommandSpeedLabel() { return Translate("RsgCommandSpeedLabel"); }
        public static string RsgCommandTurningRadiusLabel() { return Translate("RsgCommandTurningRadiusLabel"); }
        public static string RsgCommandVAccelLabel() { return Translate("RsgCommandVAccelLabel"); }
        public static string RsgCommandVSpeedLabel() { return Translate("RsgCommandVSpeedLabel"); }
        public static string RsgCommandVelEastLabel() { return Translate("RsgCommandVelEastLabel"); }
        public static string RsgCommandVelNorthLabel() { return Translate("RsgCommandVelNorthLabel"); }
        public static string RsgCommandVelUpLabel() { return Translate("RsgCommandVelUpLabel"); }
        public static string RsgCommandXAccLabel() { return Translate("RsgCommandXAccLabel"); }
        public static string RsgCommandXPosLabel() { return Translate("RsgCommandXPosLabel"); }
        public static string RsgCommandXVelLabel() { return Translate("RsgCommandXVelLabel"); }
        public static string RsgCommandYAccLabel() { return Translate("RsgCommandYAccLabel"); }
        public static string RsgCommandYPosLabel() { return Translate("RsgCommandYPosLabel"); }
        public static string RsgCommandYVelLabel() { return Translate("RsgCommandYVelLabel"); }
        public static string RsgCommandYawLabel() { return Translate("RsgCommandYawLabel"); }
        public static string RsgCommandZAccLabel() { return Translate("RsgCommandZAccLabel"); }
        public static string RsgCommandZPosLabel() { return Translate("RsgCommandZPosLabel"); }
        public static string RsgCommandZVelLabel() { return Translate("RsgCommandZVelLabel"); }
        public static string RtcmLegacyMessageMark() { return Translate("RtcmLegacyMessageMark"); }
        public static string ScenGenOptRp() { return Translate("ScenGenOptRp"); }
        public static string TitleECallComplianceTool() { return Translate("TitleECallComplianceTool"); }
        public static string TitleUnr144ComplianceTool() { return Translate("TitleUnr144ComplianceTool"); }
    }
}
