using System;
using System.Linq;
using System.Collections.Generic;

namespace WelleVia.Remote.ECall {

	/// <summary>
	/// Runs the sensitivity procedure as one lazily produced step sequence: cold start TTFF,
	/// tracking, 600 s at -155 dBm, re-acquisition after a 20 s antenna disconnect.
	/// </summary>
	internal class ECallTestSensitivity: ECallTestBase {

		private const double defaultTimeToMonitorForSolutionAvailableSeconds = 600;
		private const double defaultTimeToWaitBeforeInitialPowerDownSeconds = 20;
		private const double defaultTimeToWaitBeforePowerOutageSeconds = 20;


		private readonly ECallStandard standard;
		private readonly ECallConfig.SensitivityCasesConfig config;

		private readonly TestStrings testString;

		public ECallTestSensitivity(IECallLogger logger, ECallStandard standard, ECallConfig.SensitivityCasesConfig config) : base (logger) {
			this.standard = standard;
			this.config = config;

			// Only ECall and UNR114 have a scenario file and title; any other standard fails at
			// construction, before any step runs.
			if (standard == ECallStandard.ECall) {
				testString = new TestStrings("eCallSensitivity227.scen",
					"Test of GNSS receiver sensitivity in cold start mode, tracking mode, and re-acquisition scenario (2.2.7)", "2.2.7_sens");

			} else if (standard == ECallStandard.UNR114) {
				testString = new TestStrings("UNR144Sensitivity27.scen",
					"Test of GNSS receiver sensitivity in cold start mode, tracking mode, and re-acquisition scenario (2.7)", "2.7_sens");

			} else {
				throw new ECallStandardNotImplementedException(standard);
			}
		}

		/// <summary>
		/// Steps are yielded lazily, so the values read from ttffStatus and the monitors are only
		/// valid after the caller has executed the preceding yielded command.
		/// </summary>
		public override IEnumerable<IECallCommand> GetSteps() {

			// We take settings from user. If they are not provided then we use default non-configurable hard-coded values
			var timeToMonitorForSolutionAvailable =
				config.TimeToMonitorForSolutionAvailable ?? TimeSpan.FromSeconds(defaultTimeToMonitorForSolutionAvailableSeconds);

			// Null config values fall back to the defaults, so 20 s of tracking is used when no
			// value is given.
			var timeToWaitBeforeInitialPowerDown =
				config.TimeToWaitBeforeInitialPowerDown ?? TimeSpan.FromSeconds(defaultTimeToWaitBeforeInitialPowerDownSeconds);

			var timeToWaitBeforePowerOutage =
				config.TimeToWaitBeforeAntennaDisconnection ?? TimeSpan.FromSeconds(defaultTimeToWaitBeforePowerOutageSeconds);


			var receiverPositionAndConnectivityMonitorConnectivityOnly = new ECallReceiverPositionAndConnectivityMonitor(Logger,
				 ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.ConnectivityLossAndRestore);

			// Separate monitor instances keep cumulative status per phase, so a fix loss during
			// tracking does not count against the -155 dBm phase.
			var receiverPositionAndConnectivityMonitor = new ECallReceiverPositionAndConnectivityMonitor(Logger,
				ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.SolutionLoss | 
				ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.SolutionRestore | 
				ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.ConnectivityLossAndRestore);
			var receiverPositionAndConnectivityMonitor2 = new ECallReceiverPositionAndConnectivityMonitor(Logger,
				ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.SolutionLoss | 
				ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.SolutionRestore | 
				ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.ConnectivityLossAndRestore);
			// Only this monitor carries SolutionLossExpected, because it watches the
			// antenna-disconnect wait where losing the fix is the intended outcome.
			var receiverPositionAndConnectivityMonitor4 = new ECallReceiverPositionAndConnectivityMonitor(Logger,
				ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.SolutionLoss |
				ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.SolutionLossExpected |
				ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.SolutionRestore |
				ECallReceiverPositionAndConnectivityMonitor.MonitorFlags.ConnectivityLossAndRestore);

			var receiverTimeEventsMonitor = new ECallReceiverTimeEventsMonitor(Logger);

			yield return new ECallLogNotificationCommand(Logger, testString.TestTitle);

			yield return new ECallSetDataRecordingCommand(Logger, new ECallDataRecordingParams {
				BasePartOfLogFileName = testString.BasePartOfLogFileName
			});

			yield return new ECallReceiverRestartCommand(Logger);

			// Step 1. Cold start + connectivity monitor
			yield return new ECallScenarioStartCommand(logger: Logger, scenarioName: testString.ScenarioName,
				scenarioDuration: null, monitors: new IECallMonitor[] { receiverPositionAndConnectivityMonitorConnectivityOnly });

			// Just wait for TTFF. This will log all the events that happen during the test e.g. fix.
			var ttffStatus = new ECallWaitForPositionFixStatus(Logger, solutionStatusToWaitFor: true,
				monitors: new IECallMonitor[] { receiverPositionAndConnectivityMonitor, receiverTimeEventsMonitor });

			// Executing this command blocks until a fix arrives; GetLastTimeToFix below depends on
			// it having run.
			yield return ttffStatus;

			// This gets TTFF and saves it to this variable.
			var ttff = ttffStatus.GetLastTimeToFix();

			// Step 2. Tracking. Additional monitor for fix loss after solution availability.
			yield return new ECallWaitTimeCommand(Logger,
				timeToWait: timeToWaitBeforeInitialPowerDown, monitors: new IECallMonitor[] { receiverPositionAndConnectivityMonitor, receiverTimeEventsMonitor });

			// Step 3. Initial power down of Service Provider, cold start + monitor for fix loss after power off
			// Power off.
			yield return new ECallSignalPowerCommand(Logger, -155);

			// now wait for specified time
			yield return new ECallWaitTimeCommand(Logger,
				timeToWait: timeToMonitorForSolutionAvailable, monitors: new IECallMonitor[] { receiverPositionAndConnectivityMonitor2, receiverTimeEventsMonitor });

			// Take into account that this is only relevant if above test run for the specified time
			var fixLossTestPassed = !receiverPositionAndConnectivityMonitor2.CumulativeStatus.HasFlag(
				ECallReceiverPositionAndConnectivityMonitor.CumulativeStatusFlags.SolutionHasEverBeenLost);

			// Step 4. Re-acquisition time measurement and monitoring for fix loss after power outage

			// now again power on Service Provider
			yield return new ECallSignalPowerCommand(Logger, -150);

			// now wait for specified time
			yield return new ECallWaitTimeCommand(Logger,
				timeToWait: timeToWaitBeforePowerOutage, monitors: new IECallMonitor[] { receiverPositionAndConnectivityMonitor2, receiverTimeEventsMonitor });

			// Step 5. Power outage scenario

			// now disconnect antenna
			yield return new ECallSetAntennaCableStateCommand(logger: Logger, antennaConnected: false);

			// wait for specified time. 20 seconds was hardcoded according to UNR 144 A version (procedure UNR144Power33i.frp).
			var durationToWait = TimeSpan.FromSeconds(20);

			// Positional arguments here match the named timeToWait and
			// monitors used by the other waits.
			yield return new ECallWaitTimeCommand(Logger, durationToWait, new IECallMonitor[] { receiverPositionAndConnectivityMonitor4, receiverTimeEventsMonitor });

			// now connect antenna
			yield return new ECallSetAntennaCableStateCommand(logger: Logger, antennaConnected: true);

			// OK, now we have to wait until the BD-1 generates a fix again
			yield return ttffStatus;

			// The same status object is yielded a second time, so this value is the re-acquisition
			// time after reconnection and no longer the initial TTFF.
			var timeOfReacquisition = ttffStatus.GetLastTimeToFix();

			// No logging of test result into itst protocol should occur right after test - all tests are logged only after all of them are completed.
			yield return new ECallSetDataRecordingCommand(logger: Logger, recordingParams: null);
			yield return new ECallScenarioStopCommand(Logger);

			// Evaluation of results

			var initialTTFFLimk = TimeSpan.FromMinutes(60);
			// The initial TTFF limit is 60 minutes, for example 3600 s; a 3600.0 s fix still
			// passes because the comparison is inclusive.
			var initialTTFFTestPassed = ttff <= initialTTFFLimk;
			var initialTTFFLine = $"Initial TTFF: { ttff.TotalSeconds:0.0} seconds; expected <= { initialTTFFLimk.TotalSeconds:0.0} seconds";

			var solutionAvaibleAllTheTimesStatus = fixLossTestPassed ? "yes" : "no";
			var solutionAvaibleAllTheTimesLine = $"Solution available all the time when signal level is -155 dBm: {solutionAvaibleAllTheTimesStatus}";

			// Measured result must be less than or equal to this limit
			var reAcqLimit = TimeSpan.FromSeconds(60);
			var reAcqNormalConditionsLimitTimeTestPassed = timeOfReacquisition <= reAcqLimit;
			var reAcqNormalConditionsLimitTimeLine = $"Re-acquisition time: {timeOfReacquisition.TotalSeconds:0.0} seconds; expected <= {reAcqLimit.TotalSeconds:0.0} seconds";

			// All three checks must pass; any one failure fails the whole test.
			var resultStatus = initialTTFFTestPassed && fixLossTestPassed && reAcqNormalConditionsLimitTimeTestPassed;

			var message = string.Join(Environment.NewLine, new List<string>() { 
				initialTTFFLine, 
				solutionAvaibleAllTheTimesLine,
				reAcqNormalConditionsLimitTimeLine 
			});

			// Results are logged only after ECallScenarioStopCommand has been yielded, so they
			// appear once the caller enumerates past the last step.
			Log(message);

			LogTestPassFailStatus(resultStatus);
		}
	}
}
