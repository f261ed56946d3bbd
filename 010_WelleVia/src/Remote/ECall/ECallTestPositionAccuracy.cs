/*
 * Builds and runs, as a lazily yielded command sequence, a receiver position-accuracy test under
 * the ECall or UNR114 standard for one of six modes. The constructor fixes the scenario file,
 * title and log-file base name for each mode. GetSteps then yields setup commands, a wait for the
 * first fix, an optional GPS-assisted start phase, a settling wait and the error observation.
 * After the last yield it reads the statistics and monitor results those commands gathered, so the
 * caller must execute each yielded command before requesting the next. The time-events and NMEA
 * monitors are shared by the initial-wait and observation phases.
 */
using TalriTiaAppUtilities.Common;
using TalriTiaNmea.BaseTypes;
using TalriTiaNmea.Constants;
using WelleVia.Editors.Trajectory.GoogleMaps;
using System.Collections.Generic;
using System.Linq;

namespace WelleVia.Remote.ECall
{
    internal class ECallTestPositionAccuracy : ECallTestBase
    {
        /// <summary>
        /// Pass limit in metres for the horizontal error in every mode except DynamicUrbanCanyon.
        /// </summary>
        private const double MaxHorizontalErrorForOpenSkyTests = 15.0;
        /// <summary>
        /// Looser limit in metres used only in DynamicUrbanCanyon mode.
        /// </summary>
        private const double MaxHorizontalErrorForUrbanCanyon = 40;

        /// <summary>
        /// Scenarios that add GPS to a single-system run, started instead of the normal one when a
        /// first fix with GPS is required; there is no ECall GLONASS variant because the
        /// constructor rejects that combination.
        /// </summary>
        private const string galWithGpsScenECall = "eCallStaticGALwGPS.scen";
        private const string galWithGpsScenUnr = "UNR144StaticGALwGPS.scen";
        private const string gloWithGpsScenUnr = "UNR144StaticGLOwGPS.scen";

        private readonly ECallStandard standard;

        private readonly Mode mode;

        private readonly ECallConfig.ECallStaticConfig.OverrideOpions overrideOptions;

        public enum Mode
        {
            Combined,
            GalileoOnly,
            GpsOnly,
            GlonassOnly,
            DynamicSimple,
            DynamicUrbanCanyon
        }

        /// <summary>
        /// Scenario, title and log-name strings per mode for the chosen standard; the ECall table
        /// has no GlonassOnly entry, so GetSteps can index it only because the constructor throws
        /// for that mode.
        /// </summary>
        private readonly IDictionary<Mode, TestStrings> testData;

        /// <summary>
        /// Picks the severity for one of the two UNR114 error checks: Info when this check passed,
        /// Warning when it failed but the other passed, Error when both failed. For example, with a
        /// 2-sigma check at 16.2 m and a percentile check at 14.8 m against 15 m, the 2-sigma line
        /// is a Warning and the percentile line is Info.
        /// </summary>
        private static ECallLogRecordType GetLogMsgType(bool selfPositionAccuraryOk, bool otherPositionAccuracyOk)
        {
            return selfPositionAccuraryOk ? ECallLogRecordType.Info : (otherPositionAccuracyOk ? ECallLogRecordType.Warning : ECallLogRecordType.Error);
        }

        /// <summary>
        /// Validates the standard/mode pair and builds the per-mode string table; any standard
        /// other than ECall or UNR114 throws.
        /// </summary>
        public ECallTestPositionAccuracy(IECallLogger logger, ECallStandard standard, Mode mode, ECallConfig.ECallStaticConfig.OverrideOpions overrideOptions)
            : base(logger)
        {
            this.standard = standard;
            this.mode = mode;
            this.overrideOptions = overrideOptions;

            // Rejected here, before the table is built, because the ECall table holds no
            // GlonassOnly entry.
            if (mode == Mode.GlonassOnly && standard == ECallStandard.ECall)
            {
                throw new System.ArgumentException("ECall standard doesn't assume Glonass testing");
            }

            Dictionary<Mode, TestStrings> testData = new Dictionary<Mode, TestStrings>();

            if (standard == ECallStandard.ECall)
            {
                // Copypaste of ECall testing requirements
                testData.Add(Mode.Combined, new TestStrings("eCallStatic.scen", "Combined GPS/Galileo/SBAS test case (2.2.2)", "2.2.2_gps_gal_sbas"));
                testData.Add(Mode.GalileoOnly, new TestStrings("eCallStaticGAL.scen", "Galileo-only test case (2.2.2.15)", "2.2.2.15_gal_only"));
                testData.Add(Mode.GpsOnly, new TestStrings("eCallStaticGPS.scen", "GPS-only test case (2.2.2.16)", "2.2.2.16_gps_only"));
                testData.Add(Mode.DynamicSimple, new TestStrings("eCallDynamic223.scen", "Assessment of positioning accuracy in autonomous dynamic mode (2.2.3)", "2.2.3_dynamic"));
                testData.Add(Mode.DynamicUrbanCanyon, new TestStrings("eCallDynamic224.scen", "Movement in shadow areas, areas of intermittent reception of navigation signals and urban canyons (2.2.4)", "2.2.4_dynamic_urban_canyon"));
            }
            else if (standard == ECallStandard.UNR114)
            {
                testData.Add(Mode.Combined, new TestStrings("UNR144Static.scen", "Combined GPS/Galileo/GLONASS/SBAS test case (2.2)", "2.2_gps_gal_glo_sbas"));
                testData.Add(Mode.GalileoOnly, new TestStrings("UNR144StaticGAL.scen", "Galileo-only test case (2.2.13)", "2.2.13_gal_only"));
                testData.Add(Mode.GpsOnly, new TestStrings("UNR144StaticGPS.scen", "GPS-only test case (2.2.12)", "2.2.12_gps_only"));
                testData.Add(Mode.GlonassOnly, new TestStrings("UNR144StaticGLO.scen", "GLONASS-only test case (2.2.11)", "2.2.11_glo_only"));
                testData.Add(Mode.DynamicSimple, new TestStrings("UNR144Dynamic23.scen", "Assessment of positioning accuracy in autonomous dynamic mode (2.3)", "2.3_dynamic"));
                testData.Add(Mode.DynamicUrbanCanyon, new TestStrings("UNR144Dynamic24.scen", "Movement in shadow areas, areas of intermittent reception of navigation signals and urban canyons (2.4)", "2.4_dynamic_urban_canyon"));
            }
            else
            {
                throw new ECallStandardNotImplementedException(standard);
            }

            // Assigned only after the table is fully built, so the field never holds a partial
            // table.
            this.testData = testData;
        }

        public override IEnumerable<IECallCommand> GetSteps()
        {
            // Carries only the connectivity flag and is attached to the scenario start and the
            // first-fix wait, unlike the observation monitor, which also sets the solution loss
            // and restore flags.
            var navSatFixMonitor = new ECallReceiverPositionAndConnectivityMonitor(Logger, ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.ConnectivityLossAndRestore);
            // Have to synchronise the monitor because of the initial assumption that the scenario is started immediately 
            var navSatFixMonitorSync = new ECallReceiverPositionAndConnectivityMonitor(Logger, ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.SolutionLoss | ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.SolutionRestore | ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.SolutionRestoreExpected | ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.ConnectivityLossAndRestore | (mode == Mode.DynamicUrbanCanyon ? ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.SolutionLossExpected : 0));
            // One instance is placed in both monitor lists, so time events are tracked across the
            // initial wait and the observation.
            var timeEventsMonitor = new ECallReceiverTimeEventsMonitor(Logger);

            // Despite its name this is a distance in metres: 40 for DynamicUrbanCanyon and 15
            // otherwise. It is the pass threshold for the ECall error and for both UNR114 methods.
            var timeoutForStaticMetric = mode == Mode.DynamicUrbanCanyon ? MaxHorizontalErrorForUrbanCanyon : MaxHorizontalErrorForOpenSkyTests;

            // Default scenario for the mode; the block below may replace it with a GPS-assisted
            // variant.
            string scenarioNameToStart = testData[mode].ScenarioName;
            bool initialSolutionWithGPS = false;
            // Only single-system Galileo or GLONASS runs are switched, and only when the override
            // asks for a GPS first fix.
            if (overrideOptions.FirstFixWithGpsRequired && (mode == Mode.GalileoOnly || mode == Mode.GlonassOnly))
            {
                // Galileo one-shot init can result in a bimodal solution,
                // so the first fix is obtained with GPS
                if (mode == Mode.GalileoOnly)
                {
                    initialSolutionWithGPS = true;
                    if (standard == ECallStandard.ECall)
                    {
                        scenarioNameToStart = galWithGpsScenECall;
                    }
                    else if (standard == ECallStandard.UNR114)
                    {
                        scenarioNameToStart = galWithGpsScenUnr;
                    }
                    else
                    {
                        throw new ECallStandardNotImplementedException(standard);
                    }
                }
                else if (mode == Mode.GlonassOnly)
                {
                    initialSolutionWithGPS = true;
                    if (standard == ECallStandard.UNR114)
                    {
                        scenarioNameToStart = gloWithGpsScenUnr;
                    }
                    else if (standard == ECallStandard.ECall)
                    {
                        throw new ECallStandardNotSupportedForFeature(standard, "Glonass-only scenario");
                    }
                    else
                    {
                        throw new ECallStandardNotImplementedException(standard);
                    }
                }
                else
                {
                    throw new System.ArgumentException($"Unknown mode {mode}");
                }
            }

            // Passed unchanged to the scenario start command.
            var durationOverride = overrideOptions.ScenarioDurationOverriden;

            var scenarioStartCommand = new ECallScenarioStartCommand(Logger, scenarioNameToStart, durationOverride, navSatFixMonitor);

            ECallNmeaMessagesMonitor nmeaMessageMonitor = null;
            // NMEA output is checked only in Combined mode, and only when the override does not
            // exclude it; the same flag gates the NMEA results section at the end.
            var checkNmea = mode == Mode.Combined && !overrideOptions.ExcludeNmeaChecksFromCombinedTest;
            if (checkNmea)
            {
                nmeaMessageMonitor = new ECallNmeaMessagesMonitor(Logger);
                // Sets the interval taken from the override options before the monitor is used in
                // either wait.
                nmeaMessageMonitor.NonCriticalMissingMessageInterval = overrideOptions.NmeaNonCriticalMissingInterval;
            }


            // Monitors active while waiting for the first fix; the NMEA monitor joins only when
            // NMEA is checked.
            var monitorsForInitialWait = new List<IECallMonitor>
            {
                navSatFixMonitor,
                timeEventsMonitor
            };
            if (nmeaMessageMonitor != null)
            {
                monitorsForInitialWait.Add(nmeaMessageMonitor);
            }
            // This wait object is kept because a later step reads its last fix time.
            var first3DFixWait = new ECallWaitForPositionFixStatus(Logger, true, monitorsForInitialWait);

            // Monitors active from the first fix through the error observation. The list is reused
            // by the GPS-phase waits and the settling wait.
            var monitorsForObservation = new List<IECallMonitor>
            {
                navSatFixMonitorSync,
                timeEventsMonitor
            };
            if (nmeaMessageMonitor != null)
            {
                monitorsForObservation.Add(nmeaMessageMonitor);
            }
            // Collects position errors against the mode's metre limit; its statistics are read
            // after it has been yielded.
            var positionError = new ECallObservePositionErrors(Logger, timeoutForStaticMetric, monitorsForObservation);
            // Set for the two dynamic modes only, so that a time jump resets the error model
            // there.
            positionError.ClearPositionErrorModelOnTimeJump = mode == Mode.DynamicSimple || mode == Mode.DynamicUrbanCanyon;

            yield return new ECallLogNotificationCommand(Logger, testData[mode].TestTitle);

            yield return new ECallSetDataRecordingCommand(Logger,
                new ECallDataRecordingParams() { BasePartOfLogFileName = testData[mode].BasePartOfLogFileName });
            yield return new ECallReceiverRestartCommand(Logger);
            yield return scenarioStartCommand;
            yield return first3DFixWait;

            // With a GPS-assisted start, the test waits for the GPS system status to read false
            // and then one more minute before the settling wait.
            if (initialSolutionWithGPS)
            {
                yield return new ECallWaitForSatSystemStatusCommand(Logger, GnssType.Gps, false, monitorsForObservation);
                yield return new ECallWaitTimeCommand(Logger, System.TimeSpan.FromMinutes(1), monitorsForObservation.ToArray());
            }

            // Evaluated only when the enumerator reaches this point, after the first-fix wait has
            // run. The wait is measured from that fix's monotonic time and lasts
            // DropPositionsAfterFirstFixDuration, so it ends before error observation begins.
            yield return new ECallWaitTimeCommand(Logger, first3DFixWait.GetLastPositionFixInfo().Fix.FixStatusUpdateMonotonicTime,
                overrideOptions.DropPositionsAfterFirstFixDuration, monitorsForObservation);

            yield return positionError;

            // A null parameter object ends the recording started at the beginning of the sequence.
            yield return new ECallSetDataRecordingCommand(Logger, null);

            var allChecksOk = true;

            var positionErrorStatistics = positionError.GetPositionErrorStatistics();
            var unr144Statistics = positionError.GetUnr144ErrorStatistics();
            // ECall has a single criterion: the horizontal error from the error statistics must
            // not exceed the limit, and missing statistics fail the test.
            if (standard == ECallStandard.ECall)
            {
                if (positionErrorStatistics == null)
                {
                    Log(ECallLogRecordType.Error, "Unable to calculate horizontal position error.");
                    allChecksOk = false;
                }
                else
                {
                    double horizontalError = positionErrorStatistics.HorizontalPositionErrorMeters;
                    var horizontalErrorOk = horizontalError <= timeoutForStaticMetric;
                    Log(horizontalErrorOk ? ECallLogRecordType.Info : ECallLogRecordType.Error, $"Horizontal position error: {horizontalError :0.00} m. Expected <= {timeoutForStaticMetric :0.00}");
                    if (!horizontalErrorOk)
                    {
                        allChecksOk = false;
                    }
                }
            }
            else if (standard == ECallStandard.UNR114)
            {
                // For UNR114 a missing statistic is only logged here. The pass or fail decision
                // comes below and needs just one of the two methods to succeed.
                if (positionErrorStatistics == null)
                {
                    Log(ECallLogRecordType.Error, "Unable to calculate position error according to 2 sigma method");
                }
                if (unr144Statistics == null)
                {
                    Log(ECallLogRecordType.Error, "Unable to calculate position error according to 95-percentile method");
                }

                var twoSigmaErrorOk = false;
                var percentileErrorOk = false;

                // Remain 0 when the statistic is missing; the matching ok flag stays false, so
                // such a value never passes.
                double twoSigmaError = 0;
                double percentileError = 0;

                if (positionErrorStatistics != null)
                {
                    twoSigmaError = positionErrorStatistics.HorizontalPositionErrorMeters;
                    twoSigmaErrorOk = twoSigmaError <= timeoutForStaticMetric;
                }

                if (unr144Statistics != null)
                {
                    percentileError = unr144Statistics.UpperPercentile;
                    percentileErrorOk = percentileError <= timeoutForStaticMetric;
                }

                if (positionErrorStatistics != null)
                {
                    // Severity from GetLogMsgType, so a failing method is only a Warning when the
                    // other method passed.
                    Log(GetLogMsgType(twoSigmaErrorOk, percentileErrorOk), $"Horizontal position error (2 sigma method): {twoSigmaError :0.00} m. Expected <= {timeoutForStaticMetric :0.00}");
                }
                if (unr144Statistics != null)
                {
                    Log(GetLogMsgType(percentileErrorOk, twoSigmaErrorOk), $"95th percentile of position errors: {percentileError :0.00} m. Expected <= {timeoutForStaticMetric :0.00}");
                }

                // Fails only when both methods fail. For example, 2-sigma at 16.2 m with the 95th
                // percentile at 14.8 m against 15 m still passes.
                if (!twoSigmaErrorOk && !percentileErrorOk)
                {
                    allChecksOk = false;
                }
            }
            else
            {
                throw new ECallStandardNotImplementedException(standard);
            }

            // Reports the accuracy verdict on its own; the NMEA section below reports a second,
            // separate verdict.
            LogTestPassFailStatus(allChecksOk);

            if (checkNmea)
            {
                var msgCountOk = true;
                if (standard == ECallStandard.ECall)
                {
                    Log("Results of NMEA-0183 messages output test (2.2.1)");
                }
                else if (standard == ECallStandard.UNR114)
                {
                    Log("Results of NMEA-0183 messages output test (2.1)");
                }
                else
                {
                    throw new ECallStandardNotImplementedException(standard);
                }

                // The highest fix quality recorded by the observation monitor over the run must be
                // DifferentialGnssFix, the GGA value 2.
                var fixQualityOk = navSatFixMonitorSync.GetLastPositionFixInfo().Fix.MaxFixQuality == FixQuality.DifferentialGnssFix;
                if (fixQualityOk)
                {
                    Log(ECallLogRecordType.Info, $"Max value of fix quality (field #6 of NMEA GGA message) is 'Differential' (2) as expected.");
                }
                else
                {
                    Log(ECallLogRecordType.Error, $"Max value of fix quality (field #6 of NMEA GGA message) is NOT 'Differential' (2).");
                    msgCountOk = false;
                }

                // The monitor is always created when checkNmea is true. Missing statistics fail
                // the NMEA part.
                if (nmeaMessageMonitor != null && nmeaMessageMonitor.MessagesInfo != null)
                {
                    var messagesInfo = nmeaMessageMonitor.MessagesInfo;
                    var detectedMessages = new NmeaMsgIdSet(messagesInfo.Keys);
                    var expectedMessages = new NmeaMsgIdSet(new[] { NmeaMsgId.Gga, NmeaMsgId.Vtg, NmeaMsgId.Gsa, NmeaMsgId.Gsv, NmeaMsgId.Rmc });
                    // Set difference of expected minus detected. For example, detecting only GGA
                    // and RMC leaves VTG, GSA and GSV missing.
                    var missingMessages = expectedMessages - detectedMessages;
                    if (missingMessages.Count != 0)
                    {
                        Log(ECallLogRecordType.Error, "Not all expected NMEA messages were present. Expected: {0}. Detected: {1}. Missing: {2}.", expectedMessages, detectedMessages, missingMessages);
                        msgCountOk = false;
                    }
                    else
                    {
                        Log(ECallLogRecordType.Info, "All expected NMEA messages were present ({0})", expectedMessages);
                    }

                    // Only detected IDs are checked for rate, since missing ones have already
                    // failed the check. An undersampled message is logged as a Warning but still
                    // fails the NMEA verdict.
                    foreach (var id in detectedMessages)
                    {
                        var msgInfo = messagesInfo[id];
                        var eachMessageOk = !msgInfo.HasEverBeenCriticallyUndersampled;
                        Log(eachMessageOk ? ECallLogRecordType.Info : ECallLogRecordType.Warning, "Message {0} present at least every 1 second: {1}. Mean interval: {2} s",
                            id.ToNmeaString(), eachMessageOk ? "yes" : "no", msgInfo.MeanRoundedIntervalSeconds.HasValue ? msgInfo.MeanRoundedIntervalSeconds.Value.ToString("0.00") : "not known");
                        if (!eachMessageOk)
                        {
                            msgCountOk = false;
                        }
                    }
                }
                else
                {
                    Log(ECallLogRecordType.Error, "NMEA messages statistics are not available");
                    msgCountOk = false;
                }


                LogTestPassFailStatus(msgCountOk);
            }
        }
    }
}
