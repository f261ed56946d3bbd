using System;

namespace TalriTiaAppUtilities.StateMachine
{
    /// <summary>
    /// Contains list of events executed within a specific state
    /// </summary>
    public class ExecutorStateBase
    {
        /// <summary>
        /// Called when state machine execution enters a state
        /// </summary>
        public Action OnEnter;
        
        public Action OnWaiting;

        /// <summary>
        /// Called when state machine execution exits a state
        /// </summary>
        public Action OnExit;

        /// <summary>
        /// Name of the state
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Overrideable exception handler that allows to catch exceptions produced by events
        /// </summary>
        public Action<Exception> OnException;
                
        /// <summary>
        /// The name is stored as given; a null name is not replaced by the placeholder.
        /// </summary>
        public ExecutorStateBase(string stateName)
        {
            Name = stateName;            
        }

        /// <summary>
        /// Without a name, a placeholder keeps ToString output and logs readable.
        /// </summary>
        public ExecutorStateBase()
        {
            Name = "<Untitled state>";
        }

        /// <summary>
        /// Returns Name so the state prints by name when debugging.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
