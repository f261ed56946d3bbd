namespace TalriTiaAppUtilities.StateMachine
{
    /// <summary>
    /// Settings shared by every executor.
    /// </summary>
    public static class ExecutorGlobalSettings
    {
        /// <summary>
        /// When set, each executor prints its state transitions to the console.
        /// </summary>
        public static bool LogStateTransitionsEnabled { get; set; }
    }
}
