/*
 * Polls an injected checker on a background thread, started through ThreadTask, roughly every five
 * seconds until cancelled. It tells the handler only when the online state changes. The handler
 * always runs on the given GUI synchronization context, and the polling thread waits until it
 * finishes. The first check always notifies, because the starting status matches neither result.
 */
using System.Threading;

namespace TalriTiaAppUtilities.Common
{
    internal class InternetConnectionCheckerThread : ThreadTask
    {
        private enum Status
        {
            CheckNotDone,
            Offline,
            Online
        }

        public InternetConnectionCheckerThread(IInternetConnectionChecker checker, SynchronizationContext guiContext, IInternetConnectionStatusEventHandler handler)
        {
            this.checker = checker;
            this.guiContext = guiContext;
            this.handler = handler;
        }

        public bool IsInternetConnectionActive()
        {
            return checker.Check();
        }

        private void Notify(bool isOnline)
        {
            // Send blocks until the GUI context has run the handler; the direct call covers the
            // case where this code already runs on that context.
            if (SynchronizationContext.Current != guiContext)
                guiContext.Send((object o) => handler.OnInternetConnectionStatusChanged(isOnline), null);
            else
                handler.OnInternetConnectionStatusChanged(isOnline);
        }

        private void CheckInternetConnection()
        {
            var oldStatus = status;
            status = IsInternetConnectionActive() ? Status.Online : Status.Offline;

            if (status != oldStatus)
                Notify(status == Status.Online);
        }

        protected override void DoTask()
        {
            int tick = 0;
            while (!IsCanceled())
            {
                // tick counts slept milliseconds. It is 0 on the first pass, so the first check
                // runs at once; it reaches 5000 again after 50 sleeps of 100 ms and is then reset.
                // Cancellation is noticed within about 100 ms.
                if ((tick%5000) == 0)
                {
                    CheckInternetConnection();
                    tick = 0;
                }

                Thread.Sleep(100);
                tick += 100;
            }
        }

        private IInternetConnectionChecker checker;

        private Status status = Status.CheckNotDone;
        private SynchronizationContext guiContext;
        private IInternetConnectionStatusEventHandler handler;
    }
}
