using TalriTiaAppUtilities.StateMachine;
using TalriTiaAppUtilities.Time;
using TortaNia.BaseTypes;
using WelleVia.Editors.Trajectory.GoogleMaps;
using WelleVia.Remote.Device.Control;
using WelleVia.Remote.Receiver;
using System;

namespace WelleVia.Remote.ECall
{
    /// <summary>
    /// Public facade over ECallControllerCore. Every event is forwarded straight to the core, and
    /// every inbound notification is routed through Exec, so callers never touch the core directly.
    /// </summary>
    public class ECallController : ComponentBase
    {
        // fields
        //----------------------------

        private readonly ECallControllerCore core;

        // events
        //----------------------------

        /// <summary>
        /// The action is invoked when it is necessary to activate the receiver controller to read some parameters.
        /// <see cref="OnReceiverControllerStateChanged(bool)"/> must be called after all necessary parameters
        /// are determined (in a good or bad way).
        /// </summary>
        public event Action<ReceiverControllerSettings?> ReceiverControllerActiveStateRequest
        {
            // Handlers are stored on the core, not on this object, so removing a handler must go
            // through the same forwarding property to take effect.
            add { core.ReceiverControllerActiveStateRequest += value; }
            remove { core.ReceiverControllerActiveStateRequest -= value; }
        }

        /// <summary>
        /// The action is invoked when it is necessary to restart the receiver and deactivate the receiver controller.
        /// <see cref="OnReceiverColdRestarted"/> must be called after the restart.
        /// </summary>
        public event Action ReceiverControllerColdRestartRequest
        {
            add { core.ReceiverControllerColdRestartRequest += value; }
            remove { core.ReceiverControllerColdRestartRequest -= value; }
        }

        /// <summary>
        /// The action is invoked when it is necessary to setup NMEA messages recording.
        /// </summary>
        public event Action<ReceiverDataRecordingSettings> ReceiverDataRecordingRequest
        {
            add { core.ReceiverDataRecordingRequest += value; }
            remove { core.ReceiverDataRecordingRequest -= value; }
        }

        /// <summary>
        /// The action is invoked when it is necessary to setup protocol recording.
        /// </summary>
        public event Action<ScenarioDataRecordingSettings> ScenarioDataRecordingRequest
        {
            add { core.ScenarioDataRecordingRequest += value; }
            remove { core.ScenarioDataRecordingRequest -= value; }
        }

        /// <summary>
        /// The action is invoked when it is necessary to start or abort a scenario.
        /// </summary>
        public event Action<ScenarioRunnerSettings?> ScenarioRunRequest
        {
            add { core.ScenarioRunRequest += value; }
            remove { core.ScenarioRunRequest -= value; }
        }

        /// <summary>
        /// The action is invoked when it is necessary to power on or off
        /// the device running the scenario.
        /// </summary>
        public event Action<ScenarioRunnerPowerControlRequest> ScenarioPowerRequest
        {
            add { core.ScenarioPowerRequest += value; }
            remove { core.ScenarioPowerRequest -= value; }
        }

        /// <summary>
        /// It is expected to set AgnssOutLogger.ExtendedMessagesHandlingEnabled with true if monitoring is needed;
        /// otherwise set it to false.
        /// </summary>
        /// <remarks>
        /// Scenario.SaveAgnssOut must be set to true to make AgnssOutLogger work, and the recording mechanism must be set up accordingly.
        /// </remarks>
        public event Action<bool> ScenarioSatSystemMonitoringRequest
        {
            add { core.ScenarioSatSystemMonitoringRequest += value; }
            remove { core.ScenarioSatSystemMonitoringRequest -= value; }
        }

        /// <summary>
        /// This action is invoked when the ECallController transitions from "inactive"
        /// to "active" state and vice versa. If NMEA recording is needed, use this handler.
        /// The parameter denotes the new state (true = active).
        /// </summary>
        public event Action<bool> ActiveStatusChanged
        {
            add { core.ActiveStatusChanged += value; }
            remove { core.ActiveStatusChanged -= value; }
        }

        /// <summary>
        /// Reports each test as it starts. The payload type is nested in ECallControllerCore.
        /// </summary>
        public event Action<ECallControllerCore.ECallTestInfo> TestStarted
        {
            add { core.TestStarted += value; }
            remove { core.TestStarted -= value; }
        }

        /// <summary>
        /// Raised by the core once its test run has finished.
        /// </summary>
        public event Action TestsCompleted
        {
            add { core.TestsCompleted += value; }
            remove { core.TestsCompleted -= value; }
        }

        public event Action<ECallLogRecord> LogNotification
        {
            add { core.LogNotification += value; }
            remove { core.LogNotification -= value; }
        }

        /// <summary>
        /// Exceptions raised inside the core are reported here, not thrown to the caller of the
        /// On... methods.
        /// </summary>
        public event Action<Exception> ErrorHappened
        {
            add { core.ErrorHappened += value; }
            remove { core.ErrorHappened -= value; }
        }

        /// <summary>
        /// Init, update and complete are the three stages of the position-error view, all raised by
        /// the core.
        /// </summary>
        public event Action<PositionErrorViewSetup> PositionErrorViewInit
        {
            add { core.PositionErrorViewInit += value; }
            remove { core.PositionErrorViewInit -= value; }
        }

        public event Action<ECallPositionDiffModel.UpdateInfo> PositionErrorViewUpdate
        {
            add { core.PositionErrorViewUpdate += value; }
            remove { core.PositionErrorViewUpdate -= value; }
        }

        public event Action<PositionErrorViewComplete> PositionErrorViewComplete
        {
            add { core.PositionErrorViewComplete += value; }
            remove { core.PositionErrorViewComplete -= value; }
        }

        // instantiation
        //----------------------------

        public ECallController(ITimeProvider timeProvider)
        {
            // The core gets the injected time provider, so its timing can be driven by a test
            // clock.
            core = new ECallControllerCore(timeProvider);
        }

        // methods
        //----------------------------

        public void SetActive(ECallConfig? config)
        {
            // A null config is passed through to the core unchanged. The core decides what an
            // absent configuration means.
            Exec(() => core.SetActive(config));
        }

        /// <summary>
        /// This must be called after a ReceiverControllerActiveStateRequest once the parameters are
        /// settled, whether they succeeded or failed.
        /// </summary>
        public void OnReceiverControllerStateChanged(bool running)
        {
            Exec(() => core.OnReceiverControllerStateChanged(running));
        }

        public void OnReceiverColdRestarted()
        {
            // This completes the handshake started by ReceiverControllerColdRestartRequest.
            Exec(core.OnReceiverColdRestarted);
        }

        public void OnScenarioStateChanged(ScenarioStatusInfo info)
        {
            Exec(() => core.OnScenarioStateChanged(info));
        }

        public void OnPositionFixStatusChanged(PositionFixInfo positionFixInfo)
        {
            Exec(() => core.OnPositionFixStatusChanged(positionFixInfo));
        }

        public void OnNmeaMessagesInfoUpdated(NmeaMessagesInfo info)
        {
            Exec(() => core.OnNmeaMessagesInfoUpdated(info));
        }

        public void OnReceiverTimeJumpedBack(ReceiverTimeJumpInfo info)
        {
            Exec(() => core.OnReceiverTimeJumpedBack(info));
        }

        public void OnReceiverGpsEraCorrectionApplied(ReceiverGpsEraCorrectionInfo info)
        {
            Exec(() => core.OnReceiverGpsEraCorrectionApplied(info));
        }

        /// <summary>
        /// Signals only a probable failure. The core decides how to react.
        /// </summary>
        public void OnReceiverColdStartProbablyFailed()
        {
            Exec(core.OnReceiverColdStartProbablyFailed);
        }

        public void OnReceiverPositionUpdated(GisNmeaPoint point)
        {
            Exec(() => core.OnReceiverPositionUpdated(point));
        }

        /// <summary>
        /// Position from the simulator side. The core compares it with OnReceiverPositionUpdated to
        /// derive the position error.
        /// </summary>
        public void OnGsgPositionUpdated(GisNmeaPoint point)
        {
            Exec(() => core.OnGsgPositionUpdated(point));
        }

        public void OnScenarioExecutionInfoUpdated(ScenarioExecutionInfoUpdate info)
        {
            Exec(() => core.OnScenarioExecutionInfoUpdated(info));
        }

        public void OnSatSystemPresenceEvent(SatSystemPresenceStatus evnt)
        {
            Exec(() => core.OnSatSystemPresenceEvent(evnt));
        }

        /// <summary>
        /// Hands the core to ComponentBase, which presumably processes the actions queued by Exec.
        /// </summary>
        protected override IProcessable GetProcessable()
        {
            return core;
        }
    }
}
