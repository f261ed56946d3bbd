/*
 * Runs a subclass's DoTask on a new thread and records busy state and any exception through the
 * inherited task members. Start refuses while the task is busy, and Wait blocks until the most
 * recently started thread ends.
 */
using System.Threading;

namespace TalriTiaAppUtilities.Common
{
    public abstract class ThreadTask : LongTask
    {
        private Thread thread;

        protected abstract void DoTask();

        public bool Start()
        {
            if (IsBusy())
                return false;

            thread = new Thread(ThreadProc);
            thread.Start();
            return true;
        }

        private void ThreadProc()
        {
            SetException(null);
            SetBusy(true);
            try
            {
                DoTask();
            }
            catch (System.Exception ex)
            {
                // The exception is stored rather than rethrown, so a failing DoTask ends the
                // thread quietly and busy is still cleared afterwards.
                SetException(ex);
            }
            SetBusy(false);
        }

        public void Wait()
        {
            if (null == thread)
                return;

            try
            {
                thread.Join();
            }
            catch (ThreadStateException)
            {
            }
        }
    }
}
