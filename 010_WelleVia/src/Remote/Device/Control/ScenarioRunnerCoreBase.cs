using System;
using TalriTiaAppUtilities.StateMachine;
using WelleVia.Remote.Device.Core;

namespace WelleVia.Remote.Device.Control
{
    /// <summary>
    /// Logic of a scenario runner, processed on the runner's worker: it takes the requests that
    /// ScenarioRunnerBase queues and raises the events ScenarioRunnerBase forwards.
    /// </summary>
    public abstract class ScenarioRunnerCoreBase : IProcessable
    {
        /// <summary>
        /// When set, the runner doesn't select, start or stop scenarios on the unit; it only
        /// follows the state the unit reports.
        /// </summary>
        public bool AvoidScenarioControl { get; set; }

        public event Action<bool> ScenarioRunningStatusChanged;
        public event Action<ScenarioStatusInfo> ScenarioExtendedRunningStatusChanged;
        public event Action<RunningState> ScenarioRunningStateChanged;
        public event Action<ScenarioExecutionInfoUpdate> ScenarioExecutionInfoUpdated;
        public event Action<ScenarioStartWaitInfo> ScenarioStartWaitInfo;
        public event Action<GsgUnitException> ComminucationErrorHappened;
        public event Action<ScenarioRunnerException> ScenarioErrorHappened;

        /// <summary>
        /// Settings run the scenario they name; null stops it.
        /// </summary>
        public abstract void RequestScenarioRunningMode(ScenarioRunnerSettings? activeSettings);
        public abstract void SetPower(ScenarioRunnerPowerControlRequest powerRequest);
        /// <summary>
        /// Null settings, or a null path, stop the recording.
        /// </summary>
        public abstract void SetDataRecording(ScenarioDataRecordingSettings recordingParams);

        #region IProcessable
        public abstract TimeSpan ProcessPeriod { get; }
        public abstract void Process();
        public abstract void InitProcessible();
        public abstract void CleanupProcessible();
        #endregion

        protected void NotifyRunningStatus(bool running, ScenarioFileName file)
        {
            ScenarioRunningStatusChanged?.Invoke(running);
            ScenarioExtendedRunningStatusChanged?.Invoke(new ScenarioStatusInfo(running, file));
        }

        protected void NotifyRunningState(RunningState state)
        {
            ScenarioRunningStateChanged?.Invoke(state);
        }

        protected void NotifyExecutionInfo(ScenarioExecutionInfoUpdate info)
        {
            ScenarioExecutionInfoUpdated?.Invoke(info);
        }

        protected void NotifyStartWaitInfo(ScenarioStartWaitInfo info)
        {
            ScenarioStartWaitInfo?.Invoke(info);
        }

        /// <summary>
        /// Unit errors are communication errors; any other error reaches the listeners as a
        /// ScenarioRunnerException.
        /// </summary>
        protected void NotifyError(Exception error)
        {
            var unitError = error as GsgUnitException;
            if (unitError != null)
            {
                ComminucationErrorHappened?.Invoke(unitError);
                return;
            }
            var runnerError = error as ScenarioRunnerException ?? new ScenarioRunnerException(error.Message, error);
            ScenarioErrorHappened?.Invoke(runnerError);
        }
    }
}
