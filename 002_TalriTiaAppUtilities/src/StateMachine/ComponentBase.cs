namespace TalriTiaAppUtilities.StateMachine
{
    /// <summary>
    /// A component whose logic (its processable core) runs on a background worker. Requests
    /// reach the core through Exec, which queues them on that worker's thread.
    /// </summary>
    public abstract class ComponentBase
    {
        private BackgroundComponentWorker worker;

        /// <summary>
        /// The core to attach to the worker, or null when there is none.
        /// </summary>
        protected abstract IProcessable GetProcessable();

        public virtual void AssignToWorker(BackgroundComponentWorker newWorker)
        {
            worker = newWorker;
            IProcessable processable = GetProcessable();
            if (processable != null)
            {
                worker.Attach(processable);
            }
        }

        /// <summary>
        /// Queues the action on the worker; without a worker it runs at once.
        /// </summary>
        protected void Exec(System.Action action)
        {
            if (worker == null)
            {
                action();
            }
            else
            {
                worker.PostAction(action);
            }
        }
    }
}
