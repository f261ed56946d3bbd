/*
 * Tracks subscribers to online/offline notifications and runs one background checker for all of
 * them. The first AddListener starts an InternetConnectionCheckerThread, giving it a new
 * CombinedInternetConnectionChecker, the caller's SynchronizationContext and this object as its
 * handler. Later subscriptions run one synchronous check instead. RemoveListener stops that thread
 * once the listener count reaches zero and the thread is still busy.
 */
using System;
using System.Linq;

namespace TalriTiaAppUtilities.Common {
    public class InternetConnectionChecker : IInternetConnectionStatusEventHandler {

        public delegate void InternetConnectionStatusEventHandler(bool isOnline);

        private InternetConnectionStatusEventHandler InternetConnectionStatusChanged;

        private InternetConnectionCheckerThread checkerThread;

        /// <summary>
        /// Stays in step with the delegate's invocation list, because AddListener refuses
        /// duplicates and RemoveListener only removes handlers that are present.
        /// </summary>
        private int listenersCount;

        private InternetConnectionCheckMethod method;

        public int ListenersCount {
            get {
                return listenersCount;
            }
        }

        public InternetConnectionChecker(InternetConnectionCheckMethod method) {
            this.method = method;
        }

        private IInternetConnectionChecker createChecker() {
            return new CombinedInternetConnectionChecker(method);
        }

        public void AddListener(InternetConnectionStatusEventHandler handler) {
            // Delegates are equal when they have the same target and method, so adding the same
            // method on the same object twice is ignored and does not raise the count.
            if(InternetConnectionStatusChanged == null || !InternetConnectionStatusChanged.GetInvocationList().Contains(handler)) {
                listenersCount++;

                InternetConnectionStatusChanged += handler;

                if(checkerThread == null) {
                    //Async function
                    checkerThread = new InternetConnectionCheckerThread(createChecker(), System.Threading.SynchronizationContext.Current, this);

                    //Start service
                    checkerThread.Start();
                } else {
                    //Just send what we have
                    OnInternetConnectionStatusChanged(createChecker().Check());
                }
            }
        }

        public void RemoveListener(InternetConnectionStatusEventHandler handler) {
            //Check wether we need to remove
            if (InternetConnectionStatusChanged != null && InternetConnectionStatusChanged.GetInvocationList().Contains(handler)) {
                listenersCount--;

                InternetConnectionStatusChanged -= handler;
            }

            //no more subscribers remain
            if (listenersCount == 0 && checkerThread != null && checkerThread.IsBusy()) {
                // Cancel stops the check; a caller without a SynchronizationContext also waits
                // for it to end. Clearing the field lets the next AddListener start a new one.
                checkerThread.Cancel();
                if (System.Threading.SynchronizationContext.Current == null)
                    checkerThread.Wait();

                checkerThread = null;
            }
        }

        public void OnInternetConnectionStatusChanged(bool isOnline) {
            if (InternetConnectionStatusChanged != null) {
                // Invokes the handlers in the order they were added, on whatever thread calls this
                // method.
                InternetConnectionStatusChanged(isOnline);
            }
        }
    }
}
