/*
 * Runs a cold-start time-to-first-fix test for one signal-level mode as a lazy sequence of
 * commands, repeated for a set number of iterations. Each iteration restarts the receiver, starts
 * the mode's scenario, waits for a position fix, stores the measured time, then stops recording
 * and the scenario. After the loop the average of the stored times is compared with the mode's
 * limit and pass or fail is logged. Times are read from the wait command after it is yielded, so
 * the sequence must be consumed in order.
 */
using System;
using System.Collections.Generic;

namespace WelleVia.Remote.ECall {

	internal class ECallTestTimeToFirstFix : ECallTestBase {
		/// <summary>
		/// Pass limits on the average, in seconds: 60 for Minus130Dbm and 300 for Minus140Dbm.
		/// </summary>
		private const double MaxAverageTimeToFirstFixM130DbSeconds = 60;
		private const double MaxAverageTimeToFirstFixM140DbSeconds = 300;


		public enum Mode {
			Minus130Dbm,
			Minus140Dbm
		}

		private readonly Mode mode;
		private readonly ECallStandard standard;
		private readonly int iterationsCount;

		private readonly Dictionary<Mode, TestStrings> testStrings;

		public ECallTestTimeToFirstFix(IECallLogger logger, ECallStandard standard, Mode mode, int? iterations) : base (logger) {
			this.standard = standard;
			this.mode = mode;
			// A null iteration count from the config means 10 iterations.
			iterationsCount = iterations ?? 10;
			testStrings = new Dictionary<Mode, TestStrings>();

			// Strings for both modes are filled for the chosen standard and looked up by mode
			// later, while any other standard fails at construction.
			if (standard == ECallStandard.ECall) {
				testStrings[Mode.Minus130Dbm] = new TestStrings("eCallTTFF2253.scen", "Cold start time to first fix test (2.2.5.3)", "2.2.5.3_ttff");
				testStrings[Mode.Minus140Dbm] = new TestStrings("eCallTTFF2258.scen", "Cold start time to first fix test (2.2.5.8)", "2.2.5.8_ttff");
			} else if (standard == ECallStandard.UNR114) {
				testStrings[Mode.Minus130Dbm] = new TestStrings("UNR144TTFF253.scen", "Cold start time to first fix test (2.5.3)", "2.5.3_ttff");
				testStrings[Mode.Minus140Dbm] = new TestStrings("UNR144TTFF258.scen", "Cold start time to first fix test (2.5.8)", "2.5.8_ttff");
			} else {
				throw new ECallStandardNotImplementedException(standard);
			}

		}

		public override IEnumerable<IECallCommand> GetSteps() {
			// Monitors are created once and reused by every iteration, so any state they keep
			// carries across iterations.
			var receiverPositionAndConnectivityMonitor = new ECallReceiverPositionAndConnectivityMonitor(Logger,
				 ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.ConnectivityLossAndRestore);

			var receiverTimeEventsMonitor = new ECallReceiverTimeEventsMonitor(Logger);

			yield return new ECallLogNotificationCommand(Logger, testStrings[mode].TestTitle);

			var listOfTimes = new List<TimeSpan>();

			{
				for (var iteration = 0; iteration < iterationsCount; iteration++) {
					yield return new ECallLogNotificationCommand(Logger, $"Iteration {iteration + 1}/{iterationsCount}");

					yield return new ECallSetDataRecordingCommand(Logger, new ECallDataRecordingParams {
						BasePartOfLogFileName = testStrings[mode].BasePartOfLogFileName,
						Iteration = iteration,
						IterationsCount = iterationsCount
					});

					// Step 1
					yield return new ECallReceiverRestartCommand(Logger);
					
					// Cold Start.
					yield return new ECallScenarioStartCommand(logger: Logger, scenarioName: testStrings[mode].ScenarioName, 
						scenarioDuration: null, monitors: new IECallMonitor[] { receiverPositionAndConnectivityMonitor });

					// Just wait for TTFF. This will log all the events that happen during the test e.g. fix.
					var ttffStatus = new ECallWaitForPositionFixStatus(Logger, solutionStatusToWaitFor: true,
						monitors: new IECallMonitor[] { receiverPositionAndConnectivityMonitor, receiverTimeEventsMonitor });

					yield return ttffStatus;

					// Read after the wait command is yielded, that is once the consumer advances
					// past it.
					listOfTimes.Add(ttffStatus.GetLastTimeToFix());

					// No logging of test result into itst protocol should occur right after test - all tests are logged only after all of them are completed.
					yield return new ECallSetDataRecordingCommand(logger: Logger, recordingParams: null);

					// Stop current test after simulator fix
					yield return new ECallScenarioStopCommand(Logger);
				}
			}

			// Evaluation of results
			var limit = mode == Mode.Minus130Dbm ? MaxAverageTimeToFirstFixM130DbSeconds : MaxAverageTimeToFirstFixM140DbSeconds;
			// Example: fixes of 40, 50 and 90 seconds average 60 seconds, which passes the
			// Minus130Dbm limit because the comparison is less than or equal.
			var averageTime = ECallUtils.GetAverageTime(listOfTimes);
			yield return new ECallLogNotificationCommand(Logger, $"Average time to first fix: {ECallUtils.GetTimeAsString(averageTime)}. Expected <= {ECallUtils.GetTimeAsString(limit)}");
			// This runs only when the consumer advances the enumerator past the last yielded
			// command.
			LogTestPassFailStatus(averageTime <= TalriTiaAppUtilities.Units.TimeUtils.TimeSpanFromSeconds(limit));
		}
	}
}
