/*
 * Runs an optional state handler and turns its outcome into the next executor state: the handler's
 * returned state, or, if it throws, whatever the error handler returns. A null result means no new
 * state is requested, and it is also what comes back when no handler is given.
 */
using System;


namespace TalriTiaAppUtilities.StateMachine
{
    internal static class ExecutorStateUtils
    {
        internal static IExecutorState CallStateEventHandler(Func<ExecutorEvent, IExecutorState> handler,
            ExecutorEvent evnt, Func<Exception, IExecutorState> errorHandler)
        {
            if (handler != null)
            {
                try
                {
                    return handler(evnt);
                }
                catch (Exception e)
                {
                    // With no error handler, the exception is swallowed and the method falls
                    // through to return null, so a failing handler requests no transition.
                    if (errorHandler != null)
                    {
                        return errorHandler(e);
                    }
                }
            }

            return null;
        }

        internal static IExecutorState CallStateEventHandler(Func<IExecutorState> handler,
            Func<Exception, IExecutorState> errorHandler)
        {
            if (handler != null)
            {
                try
                {
                    return handler();
                }
                catch (Exception e)
                {
                    if (errorHandler != null)
                    {
                        return errorHandler(e);
                    }
                }
            }

            return null;
        }

        internal static IExecutorState CallStateEventHandler(Action handler,
            Func<Exception, IExecutorState> errorHandler)
        {
            if (handler != null)
            {
                try
                {
                    // An Action yields no state, so success always ends in null and only the error
                    // handler can request a transition.
                    handler();
                }
                catch (Exception e)
                {
                    if (errorHandler != null)
                    {
                        return errorHandler(e);
                    }
                }
            }

            return null;
        }
    }
}
