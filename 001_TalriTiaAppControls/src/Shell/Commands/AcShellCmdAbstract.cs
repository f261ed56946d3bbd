namespace TalriTiaAppControls.Shell.Commands
{
    /// <summary>
    /// A command of AcShell, found by its name (the first word typed). Execute runs on a worker
    /// thread; a long command should poll IsNotCancelled and return once the user cancels.
    /// </summary>
    public abstract class AcShellCmdAbstract
    {
        private volatile bool cancelled;

        public abstract string GetName();

        /// <summary>
        /// One line, shown in the command list.
        /// </summary>
        public abstract string GetShortDetails();

        /// <summary>
        /// Full help including the argument format.
        /// </summary>
        public abstract string GetLongDetails();

        /// <summary>
        /// Runs the command with the text typed after its name; false when it could not do its
        /// work.
        /// </summary>
        public abstract bool Execute(string arguments, IAcShellOutput output);

        /// <summary>
        /// False once the user has cancelled the running command.
        /// </summary>
        protected bool IsNotCancelled()
        {
            return !cancelled;
        }

        internal void Cancel()
        {
            cancelled = true;
        }

        internal void ResetCancel()
        {
            cancelled = false;
        }
    }
}
