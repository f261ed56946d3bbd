using System;

namespace TalriTiaAppUtilities.StateMachine
{
    /// <summary>
    /// Contains list of events executed within a specific state
    /// </summary>
    public class ExecutorSimpleState : IExecutorState
    {
        /// <summary>
        /// Name has no setter, so a state's name is fixed once constructed.
        /// </summary>
        private string name;

        /// <summary>
        /// Called when state machine execution enters a state
        /// </summary>
        public Func<IExecutorState> OnEnter;

        /// <summary>
        /// Event processor which triggers external events
        /// </summary>
        public Func<ExecutorEvent, IExecutorState> OnEvent;

        /// <summary>
        /// Called when state machine execution exits a state
        /// </summary>
        public Action OnExit;
        
        /// <summary>
        /// Name of the state
        /// </summary>
        public string Name { get { return name; } }

        /// <summary>
        /// Overrideable exception handler that allows to catch exceptions produced by events
        /// </summary>
        public Func<Exception, IExecutorState> OnException;
        
        public ExecutorSimpleState(string stateName)
        {
            name = stateName;
        }

        public ExecutorSimpleState()
        {
            name = "<Untitled state>";
        }

        public override string ToString()
        {
            return name;
        }

        IExecutorState IExecutorState.EnterState()
        {
            // This class has no OnUpdate. When OnEnter yields no next state, OnEvent is called
            // with a null event in place of the first update.
            IExecutorState state = ExecutorStateUtils.CallStateEventHandler(OnEnter, OnException);

            if (state == null)
                state = ExecutorStateUtils.CallStateEventHandler(OnEvent, null, OnException);

            return state;
        }

        IExecutorState IExecutorState.UpdateState()
        {
            // Updates reuse OnEvent with a null event, so OnEvent must accept null and treat it as
            // an update rather than a real event.
            return ExecutorStateUtils.CallStateEventHandler(OnEvent, null, OnException);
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
