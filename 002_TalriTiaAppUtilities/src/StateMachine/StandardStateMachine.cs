using System;
using TalriTiaAppUtilities.Time;

namespace TalriTiaAppUtilities.StateMachine
{
    /// <summary>
    /// The common start/stop cycle of a component: Stopped → Starting → Started → Stopping →
    /// Stopped. It runs when it is able, allowed, enabled and asked to run. Starting and Stopping
    /// last until the owner reports the reached state with SetActualRunningState; the *Wait
    /// events are raised on each Process while it waits, RunningWait while it runs. An exception
    /// from a handler is reported by ErrorHappened and stops the machine.
    /// </summary>
    public class StandardStateMachine
    {
        private readonly Executor2 executor;
        private readonly ITimeProvider timeProvider;
        private readonly ExecutorSimpleState stateStopped = new ExecutorSimpleState("Stopped");
        private readonly ExecutorSimpleState stateStarting = new ExecutorSimpleState("Starting");
        private readonly ExecutorSimpleState stateStarted = new ExecutorSimpleState("Started");
        private readonly ExecutorSimpleState stateStopping = new ExecutorSimpleState("Stopping");

        private bool ableToRun;
        private bool allowedToRun;
        private bool enabled;
        private bool runRequested;
        private RunningState actualState = RunningState.Stopped;
        private bool active;

        public event Action Starting;
        public event Action StartingWait;
        public event Action Started;
        public event Action RunningWait;
        public event Action Stopping;
        public event Action StoppingWait;
        public event Action<RunningState> RunningStateChanged;
        public event Action<bool> ActiveModeChanged;
        public event Action<Exception> ErrorHappened;

        public StandardStateMachine(string name, ITimeProvider timeProvider)
        {
            this.timeProvider = timeProvider;
            executor = new Executor2(name, stateStopped, timeProvider);

            stateStopped.OnEvent = e => ShouldRun() ? stateStarting : null;

            stateStarting.OnEnter = () => Enter(RunningState.Starting, Starting);
            stateStarting.OnEvent = e =>
            {
                if (!ShouldRun())
                    return stateStopping;
                if (actualState == RunningState.Started)
                    return stateStarted;
                StartingWait?.Invoke();
                return null;
            };

            stateStarted.OnEnter = () => Enter(RunningState.Started, Started);
            stateStarted.OnEvent = e =>
            {
                if (!ShouldRun())
                    return stateStopping;
                RunningWait?.Invoke();
                return null;
            };

            stateStopping.OnEnter = () => Enter(RunningState.Stopping, Stopping);
            stateStopping.OnEvent = e =>
            {
                if (actualState == RunningState.Stopped)
                    return stateStopped;
                StoppingWait?.Invoke();
                return null;
            };

            stateStarting.OnException = stateStarted.OnException = e => OnError(e, stateStopping);
            stateStopping.OnException = e => OnError(e, stateStopped);

            executor.StateChanged += state =>
            {
                if (state == stateStopped)
                {
                    RunningStateChanged?.Invoke(RunningState.Stopped);
                }
                bool nowActive = state != stateStopped;
                if (nowActive != active)
                {
                    active = nowActive;
                    ActiveModeChanged?.Invoke(active);
                }
            };
        }

        public DateTime Time { get { return timeProvider.Time; } }

        public void SetAbleToRun(bool able) { ableToRun = able; }

        public void SetAllowedToRun(bool allowed) { allowedToRun = allowed; }

        public void RequestEnabledMode(bool enable) { enabled = enable; }

        public void RequestRunningModeChange(bool run) { runRequested = run; }

        /// <summary>
        /// The owner's report that starting or stopping has completed.
        /// </summary>
        public void SetActualRunningState(RunningState state) { actualState = state; }

        public void SetActualRunningState(bool running)
        {
            SetActualRunningState(running ? RunningState.Started : RunningState.Stopped);
        }

        public bool IsRunning() { return executor.CurrentState == stateStarted; }

        public bool IsActive() { return executor.CurrentState != null && executor.CurrentState != stateStopped; }

        public void Process() { executor.Process(); }

        private bool ShouldRun()
        {
            return ableToRun && allowedToRun && enabled && runRequested;
        }

        private IExecutorState Enter(RunningState state, Action handler)
        {
            actualState = state;
            RunningStateChanged?.Invoke(state);
            handler?.Invoke();
            return null;
        }

        private IExecutorState OnError(Exception e, IExecutorState next)
        {
            runRequested = false;
            if (next == stateStopped)
                actualState = RunningState.Stopped;
            ErrorHappened?.Invoke(e);
            return next;
        }
    }
}
