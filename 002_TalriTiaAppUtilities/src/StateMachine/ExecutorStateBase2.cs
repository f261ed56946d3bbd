using System;

namespace TalriTiaAppUtilities.StateMachine
{
    /// <summary>
    /// Contains list of events executed within a specific state
    /// </summary>
    public class ExecutorStateBase2 : IExecutorState
    {
        /// <summary>
        /// Called when state machine execution enters a state
        /// </summary>
        public Func<IExecutorState> OnEnter;

        /// <summary>
        /// Called when state should update its status, even if no events occur
        /// </summary>
        public Func<IExecutorState> OnUpdate;

        /// <summary>
        /// Called when state machine execution exits a state
        /// </summary>
        public Action OnExit;

        /// <summary>
        /// Event processor which triggers external events
        /// </summary>
        public Func<ExecutorEvent, IExecutorState> OnEvent;
                
        /// <summary>
        /// Name of the state
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Overrideable exception handler that allows to catch exceptions produced by events
        /// </summary>
        public Func<Exception, IExecutorState> OnException;

        /// <summary>
        /// The name is stored as given; null is not replaced by the placeholder.
        /// </summary>
        public ExecutorStateBase2(string stateName)
        {
            Name = stateName;
        }

        public ExecutorStateBase2()
        {
            Name = "<Untitled state>";
        }

        public override string ToString()
        {
            return Name;
        }

        IExecutorState IExecutorState.EnterState()
        {
            // OnEnter runs first. If it yields no next state, OnUpdate runs at once, so entering a
            // state also performs its first update. Each handler is passed together with
            // OnException.
            IExecutorState state = ExecutorStateUtils.CallStateEventHandler(OnEnter, OnException);

            if (state == null)
                state = ExecutorStateUtils.CallStateEventHandler(OnUpdate, OnException);

            return state;
        }

        IExecutorState IExecutorState.UpdateState()
        {
            // Runs OnUpdate with OnException, and returns the handler's result as the next state.
            return ExecutorStateUtils.CallStateEventHandler(OnUpdate, OnException);
        }

        IExecutorState IExecutorState.ProcessEvent(ExecutorEvent evnt)
        {
            return ExecutorStateUtils.CallStateEventHandler(OnEvent, evnt, OnException);
        }

        IExecutorState IExecutorState.ExitState()
        {
            return ExecutorStateUtils.CallStateEventHandler(OnExit, OnException);
        }
    }
}
