/*
 * Runs a signal re-acquisition test as a lazily yielded command sequence. It starts the scenario
 * and waits a fixed time for a navigation solution. It then repeats a cycle of disconnecting the
 * antenna cable for 60 s, reconnecting it and waiting for a fix, and records each time to fix. The
 * average is compared with a 20 s limit. Three position monitors with different flag sets watch
 * the different phases, and one time-events monitor is shared by all waits.
 */
using System.Collections.Generic;

using static TalriTiaAppUtilities.Units.TimeUtils;

namespace WelleVia.Remote.ECall
{
    internal class ECallTestReAcq : ECallTestBase
    {
        /// <summary>
        /// Pass limit for the mean of all iteration times to fix.
        /// </summary>
        private const double MaxAverageReAcqTimeSeconds = 20.0;

        private readonly int iterationsCount;
        private readonly System.TimeSpan timeToWaitForSolution;
        private readonly ECallStandard standard;
        private readonly TestStrings testString;

        public ECallTestReAcq(IECallLogger logger, ECallStandard standard, int? iterations, System.TimeSpan? timeToWaitForSolution)
            : base(logger)
        {
            this.standard = standard;
            // A null argument falls back to 10 iterations and a 15-minute initial wait.
            this.iterationsCount = iterations ?? 10;
            this.timeToWaitForSolution = timeToWaitForSolution ?? new System.TimeSpan(0, 15, 00);

            if (standard == ECallStandard.ECall)
            {
                testString = new TestStrings("eCallReAcq226.scen", "Test of re-acquisition time of tracking signals after block out of 60 seconds (2.2.6)", "2.2.6_reacq");
            }
            else if (standard == ECallStandard.UNR114)
            {
                testString = new TestStrings("UNR144ReAcq26.scen", "Test of re-acquisition time of tracking signals after block out of 60 seconds (2.6)", "2.6_reacq");
            }
            else
            {
                throw new ECallStandardNotImplementedException(standard);
            }
        }

        public override IEnumerable<IECallCommand> GetSteps()
        {
            // Watches connectivity only; used while the scenario starts and while each
            // reconnection waits for a fix.
            var navSatFixMonitorWithConnectivity = new ECallReceiverPositionAndConnectivityMonitor(Logger, ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.ConnectivityLossAndRestore);
            // Have to synchronise the monitor because of the initial assumption that the scenario is started immediately 
            var navSatFixMonitorNoConnectivity =
                new ECallReceiverPositionAndConnectivityMonitor(Logger,
                    ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.SolutionLoss |
                    ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.SolutionRestore |
                    ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.SolutionRestoreExpected |
                    ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.ConnectivityLossAndRestore
                    );
            // (3.1) Antenna cable disconnected and loss of internet connection result in intermittent solution
            var navSatFixMonitorNoConnectivityAndNavSolution =
                new ECallReceiverPositionAndConnectivityMonitor(Logger,
                    ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.SolutionLoss |
                    ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.SolutionLossExpected | 
                    ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.SolutionRestore |
                    ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.ConnectivityLossAndRestore 
                    );
            // One instance is shared by the initial wait, the blockout waits and the fix waits.
            var timeEventsMonitor = new ECallReceiverTimeEventsMonitor(Logger);

            yield return new ECallLogNotificationCommand(Logger, testString.TestTitle);

            yield return new ECallSetDataRecordingCommand(Logger, new ECallDataRecordingParams() { BasePartOfLogFileName = testString.BasePartOfLogFileName });
            yield return new ECallReceiverRestartCommand(Logger);

            yield return new ECallScenarioStartCommand(Logger, testString.ScenarioName, null /* = default duration */, navSatFixMonitorWithConnectivity);
            // Always waits the full duration, even if a fix arrives earlier. The solution check
            // below uses the monitor attached to this wait.
            yield return new ECallWaitTimeCommand(Logger, timeToWaitForSolution, navSatFixMonitorNoConnectivity, timeEventsMonitor);

            // Without a current solution the test fails at once and no blockout iterations run.
            if (!navSatFixMonitorNoConnectivity.GetLastPositionFixInfo().IsSolutionAvailableAndActual())
            {
                Log(ECallLogRecordType.Error, "No solution available.");
                LogTestPassFailStatus(false);
            }
            else
            {
                yield return CreateLogNotificationCommand("Navigation solution is available after {0} ", ECallUtils.GetTimeAsString(timeToWaitForSolution));

                var reAcqDurations = new List<System.TimeSpan>();
                for (var i = 0; i < iterationsCount; ++i)
                {
                    yield return CreateLogNotificationCommand("Iteration {0}", i + 1);

                    yield return new ECallSetAntennaCableStateCommand(Logger, false /* isConnected */);
                    // During the 60 s blockout this monitor's flags mark solution loss as
                    // expected.
                    yield return new ECallWaitTimeCommand(Logger, new System.TimeSpan(0, 0, 60), navSatFixMonitorNoConnectivityAndNavSolution, timeEventsMonitor);

                    yield return new ECallSetAntennaCableStateCommand(Logger, true /* isConnected */);

                    // A new wait is created each iteration, so GetLastTimeToFix returns only this
                    // iteration's re-acquisition time once the command has run.
                    var receiverResetWait = new ECallWaitForPositionFixStatus(Logger, true, navSatFixMonitorWithConnectivity, timeEventsMonitor);
                    yield return receiverResetWait;

                    reAcqDurations.Add(receiverResetWait.GetLastTimeToFix());
                }

                yield return new ECallSetDataRecordingCommand(Logger, null);
                yield return new ECallScenarioStopCommand(Logger);

                // Mean of exactly iterationsCount durations, one per completed cycle.
                var avgReAcqTime = ECallUtils.GetAverageTime(reAcqDurations);

                yield return CreateLogNotificationCommand("Average re-acquisition time: {0}. Expected <=  {1}", ECallUtils.GetTimeAsString(avgReAcqTime), ECallUtils.GetTimeAsString(MaxAverageReAcqTimeSeconds));
                // Compared as TimeSpans. For example, times of 12 s, 18 s and 33 s average 21 s
                // and fail the 20 s limit.
                LogTestPassFailStatus(avgReAcqTime <= TimeSpanFromSeconds(MaxAverageReAcqTimeSeconds));
            }
        }
    }
}
