/*
 * Moves calls onto one SynchronizationContext. The CreateDelegate overloads build event handlers
 * and actions with zero to two arguments; when invoked on any thread, these pass their arguments
 * to a target that is fetched through a getter at call time on that context. Because the target is
 * fetched late, the handler in place when the call actually runs is the one used, and a null
 * target turns the call into a no-op.
 */
using System;
using System.Threading;

namespace TalriTiaAppUtilities.Threading
{
    public class SyncExecutor
    {
        private SynchronizationContext context;

        public SyncExecutor(SynchronizationContext syncContext)
        {
            context = syncContext;
        }

        /// <summary>
        /// When the caller is off the context, Post returns before the action runs, and any
        /// exception from the action surfaces on the context's thread. When the caller is already
        /// on the context, the action runs inline and can run before earlier posted actions that
        /// are still queued.
        /// </summary>
        public void ExecAsync(Action action)
        {
            if (SynchronizationContext.Current != context)
            {
                context.Post((object o) => action(), null);
            }
            else
                action();
        }

        /// <summary>
        /// Shared builder for the EventHandler form: execFunction decides where the wrapped call
        /// runs, and the sender and arguments from the outer call are captured and passed through
        /// unchanged.
        /// </summary>
        private static EventHandler<T> CreateDelegate<T>(Func<EventHandler<T>> getTargetDelegate,
                                                            Action<Action> execFunction)
                                                                where T : EventArgs
        {
            return new EventHandler<T>((object o, T arg) => execFunction(
                                                                    () =>
                                                                    {
                                                                        // The getter runs inside the moved action, not when
                                                                        // the delegate is built, so a target that is later
                                                                        // reassigned or unsubscribed is respected.
                                                                        var handler = getTargetDelegate();
                                                                        if (handler != null)
                                                                            handler(o, arg);
                                                                    }));
        }

        private static Action CreateDelegate(Func<Action> getTargetDelegate,
                                                 Action<Action> execFunction)
        {
            return new Action(() => execFunction(
                                                () =>
                                                {
                                                    var handler = getTargetDelegate();
                                                    if (handler != null)
                                                        handler();
                                                }));
        }

        private static Action<T> CreateDelegate<T>(Func<Action<T>> getTargetDelegate,
                                                    Action<Action> execFunction)
        {
            return new Action<T>((T arg) => execFunction(
                                                        () =>
                                                        {
                                                            var handler = getTargetDelegate();
                                                            if (handler != null)
                                                                handler(arg);
                                                        }));
        }

        private static Action<T1, T2> CreateDelegate<T1, T2>(Func<Action<T1, T2>> getTargetDelegate,
                                                                Action<Action> execFunction)
        {
            return new Action<T1, T2>((T1 arg1, T2 arg2) => execFunction(
                                                                        () =>
                                                                        {
                                                                            var handler = getTargetDelegate();
                                                                            if (handler != null)
                                                                                handler(arg1, arg2);
                                                                        }));
        }

        /// <summary>
        /// The public overloads bind the private builders to ExecAsync. For example,
        /// CreateDelegate(() =&gt; Changed) gives a handler that can be subscribed to a worker
        /// thread's event and then raises Changed on the context.
        /// </summary>
        public EventHandler<T1> CreateDelegate<T1>(Func<EventHandler<T1>> getTargetDelegate) where T1 : EventArgs
        {
            return CreateDelegate(getTargetDelegate, ExecAsync);
        }

        public Action CreateDelegate(Func<Action> getTargetDelegate)
        {
            return CreateDelegate(getTargetDelegate, ExecAsync);
        }

        public Action<T> CreateDelegate<T>(Func<Action<T>> getTargetDelegate)
        {
            return CreateDelegate(getTargetDelegate, ExecAsync);
        }

        public Action<T1, T2> CreateDelegate<T1, T2>(Func<Action<T1, T2>> getTargetDelegate)
        {
            return CreateDelegate(getTargetDelegate, ExecAsync);
        }

        /// <summary>
        /// Unlike CreateDelegate, this captures func immediately, so later changes to it are not
        /// seen, and a null func throws on the context's thread when called.
        /// </summary>
        public Action<T> CreateDelegateWrapper<T>(Action<T> func)
        {
            return (T value) => ExecAsync(() => func(value));
        }
    }
}
