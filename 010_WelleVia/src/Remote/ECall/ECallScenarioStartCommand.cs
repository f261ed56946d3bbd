/*
 * Starts a named scenario, with an optional duration, on the test control, and returns true once a
 * run status says that it is running. Until then it also watches fix acks and warns once if the
 * receiver already reports a valid fix before signal generation has begun. Monitors passed in are
 * registered through AddMonitors.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelleVia.Remote.ECall
{
    internal class ECallScenarioStartCommand : ECallCommandBase
    {

        private readonly TimeSpan? scenarioDuration;
        private readonly string scenarioName;

        public ECallScenarioStartCommand(IECallLogger logger, string scenarioName, TimeSpan? scenarioDuration, params IECallMonitor[] monitors) :
            this(logger, scenarioName, scenarioDuration, monitors.ToList())
        {
        }

        public ECallScenarioStartCommand(IECallLogger logger, string scenarioName, TimeSpan? scenarioDuration, IEnumerable<IECallMonitor> monitors) :
            base(logger)
        {
            this.scenarioName = scenarioName;
            this.scenarioDuration = scenarioDuration;
            this.AddMonitors(monitors);
        }

        /// <summary>
        /// Per-run latch, reset in BeginCmd so that each start warns at most once.
        /// </summary>
        private bool firstFixDetected = false;

        protected override bool BeginCmd(ECallTestControl testControl)
        {
            Log("Starting scenario {0}", scenarioName);
            this.firstFixDetected = false;
            testControl.StartScenario(this.scenarioName, this.scenarioDuration);
            return false;
        }

        protected override bool ProcessAckEvent(IECallCommandAck ack)
        {
            if (ack is ScenarioRunStatusAck)
            {
                return ProcessAck((ScenarioRunStatusAck)ack);
            }
            else if (ack is ReceiverPositionFixStatusAck)
            {
                return ProcessAck((ReceiverPositionFixStatusAck)ack);
            }
            else
                return false;
        }

        private bool ProcessAck(ScenarioRunStatusAck info)
        {
            // A status that is not running returns false; a running one returns true after the
            // scenario type check.
            if (info.Data.IsRunning)
            {
                Log("Scenario started");
                // A User-type file means a custom scenario was picked, for example one named like
                // a built-in; this is only a warning, and the start still counts.
                if (info.Data.File.ScenarioType == WelleVia.Remote.Device.Control.ScenarioFileName.ScenType.User)
                {
                    Log(ECallLogRecordType.Warning, "Running custom scanario instead of built-in." +
                        " If this was not intended ensure that on unit you don't have a scenario with same name as built-in scenario.");
                }
                return true;
            }

            return false;
        }
        private bool ProcessAck(ReceiverPositionFixStatusAck fixStatus)
        {
            // Only the first valid fix triggers the two warnings; later fixes are ignored until
            // the next BeginCmd. Every fix ack returns false, so a fix never completes the
            // command.
            if (!firstFixDetected)
            {
                if (fixStatus.Data.IsSolutionAvailable())
                {
                    firstFixDetected = true;
                    Log(fixStatus.Data.Fix.FixStatusUpdateMonotonicTime, ECallLogRecordType.Warning, "Valid position fix was detected before signal generation has started.");
                    Log(fixStatus.Data.Fix.FixStatusUpdateMonotonicTime, ECallLogRecordType.Warning, "Ensure the receiver is really connected to the GSG unit being used in the test and that cold start procedure is correct.");
                }
            }
            return false;
        }

    }
}
