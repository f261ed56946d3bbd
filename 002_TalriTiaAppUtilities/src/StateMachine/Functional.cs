/*
 * Small delegate helpers. Bind and BindFunc capture arguments now and return parameterless
 * delegates that call the target later. Combine chains actions, and IfTrue gates an action on a
 * bool.
 */
using System;

namespace TalriTiaAppUtilities.StateMachine
{
    public static class Functional
    {
        public static Func<TResult> BindFunc<T, TResult>(Func<T, TResult> func, T arg)
        {
            return () => func(arg);
        }

        public static Action Bind<T>(Action<T> action, T arg)
        {
            return () => action(arg);
        }

        public static Action Bind<T0, T1>(Action<T0, T1> action, T0 arg0, T1 arg1)
        {
            return () => action(arg0, arg1);
        }

        public static Action Bind<T0, T1, T2>(Action<T0, T1, T2> action, T0 arg0, T1 arg1, T2 arg2)
        {
            return () => action(arg0, arg1, arg2);
        }
    
        // combine
        public static Action Combine(params Action[] actions)
        {
            // Actions run in array order, and an exception in one of them skips the remaining
            // ones.
            return () =>
            {
                foreach (var action in actions)
                {
                    action();
                }
            };
        }

        public static Action<bool> IfTrue(Action action)
        {
            // A false argument does nothing, so the result can subscribe to a bool-valued event
            // and react only to true.
            return
                argToCheck =>
                {
                    if (argToCheck)
                    {
                        action();
                    }
                };
        }
    }
}
