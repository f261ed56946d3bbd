using System;
using TalriTiaAppUtilities.StateMachine;
using TalriTiaAppUtilities.Time;
using TalriTiaNmea.Services.Messages;
using TortaNia.BaseTypes;
using WelleVia.Remote.Device.Control;

namespace WelleVia.Remote.Receiver
{
    /// <summary>
    /// Public facade over ReceiverControllerCore. Events are the core's own; requests are routed
    /// through Exec onto the worker that processes the core.
    /// </summary>
    public class ReceiverController : ComponentBase
    {
        private readonly ReceiverControllerCore core;

        public ReceiverController(ITimeProvider timeProvider)
        {
            core = new ReceiverControllerCore(timeProvider);
        }

        // events
        //----------------------------

        public event Action<PositionFixInfo> PositionFixStatusChanged
        {
            add { core.PositionFixStatusUpdated += value; }
            remove { core.PositionFixStatusUpdated -= value; }
        }

        public event Action<NmeaMessagesInfo> NmeaMessagesInfoUpdated
        {
            add { core.NmeaMessagesInfoUpdated += value; }
            remove { core.NmeaMessagesInfoUpdated -= value; }
        }

        public event Action<ReceiverTimeJumpInfo> ReceiverTimeJumpedBack
        {
            add { core.ReceiverTimeJumpedBack += value; }
            remove { core.ReceiverTimeJumpedBack -= value; }
        }

        public event Action<ReceiverGpsEraCorrectionInfo> ReceiverGpsEraCorrectionApplied
        {
            add { core.ReceiverGpsEraCorrectionApplied += value; }
            remove { core.ReceiverGpsEraCorrectionApplied -= value; }
        }

        public event Action ColdStartProbablyFailed
        {
            add { core.ColdStartProbablyFailed += value; }
            remove { core.ColdStartProbablyFailed -= value; }
        }

        public event Action<bool> RunningStatusChanged
        {
            add { core.RunningStatusChanged += value; }
            remove { core.RunningStatusChanged -= value; }
        }

        public event Action<GisNmeaPoint> PositionUpdated
        {
            add { core.PositionUpdated += value; }
            remove { core.PositionUpdated -= value; }
        }

        public event Action<Exception> ErrorHappened
        {
            add { core.ErrorHappened += value; }
            remove { core.ErrorHappened -= value; }
        }

        /// <summary>
        /// Raised when the receiver can't restart itself; OnExternalColdRestartCompleted must be
        /// called once it has been restarted by other means.
        /// </summary>
        public event Action<IReceiver> ExternalColdRestartRequested
        {
            add { core.ExternalColdRestartRequested += value; }
            remove { core.ExternalColdRestartRequested -= value; }
        }

        public event Action ColdRestarted
        {
            add { core.ColdRestarted += value; }
            remove { core.ColdRestarted -= value; }
        }

        public event Action<SatellitesInViewInfo> SatellitesInViewUpdated
        {
            add { core.SatellitesInViewUpdated += value; }
            remove { core.SatellitesInViewUpdated -= value; }
        }

        // methods
        //----------------------------

        public void SetReceiver(IReceiver receiver)
        {
            Exec(() => core.SetReceiver(receiver));
        }

        /// <summary>
        /// Null settings deactivate the controller.
        /// </summary>
        public void SetActive(ReceiverControllerSettings? settingsForActiveMode)
        {
            Exec(() => core.SetActive(settingsForActiveMode));
        }

        public void ColdRestart()
        {
            Exec(core.ColdRestart);
        }

        public void OnExternalColdRestartCompleted()
        {
            Exec(core.OnExternalColdRestartCompleted);
        }

        public void OnScenarioExecutionInfoUpdate(ScenarioExecutionInfoUpdate info)
        {
            Exec(() => core.OnScenarioExecutionInfoUpdate(info));
        }

        public void SetNmeaDataRecording(ReceiverDataRecordingSettings recordingSettings)
        {
            Exec(() => core.SetNmeaDataRecording(recordingSettings));
        }

        protected override IProcessable GetProcessable()
        {
            return core;
        }
    }
}
