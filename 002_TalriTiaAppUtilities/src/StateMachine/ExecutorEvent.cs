namespace TalriTiaAppUtilities.StateMachine
{
    /// <summary>
    /// Contains info when an error, or some other listenable event occurs
    /// </summary>
    public class ExecutorEvent
    {
        /// <summary>
        /// Name of the event
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// Stores the argument as the event name, as given, even if null.
        /// </summary>
        public ExecutorEvent(string stateName)
        {
            Name = stateName;
        }

        /// <summary>
        /// A placeholder name so unnamed events still print readably.
        /// </summary>
        public ExecutorEvent()
        {
            Name = "<Untitled event>";
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
