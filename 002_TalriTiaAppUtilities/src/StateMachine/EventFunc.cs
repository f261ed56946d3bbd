using System;

namespace TalriTiaAppUtilities.StateMachine
{
    /// <summary>
    /// Builds state event handlers from conditions: <c>evt.IfEventIs().Then(state)</c> handles
    /// one event, <c>IfNullEvent()</c> the periodic update (a null event), and Group tries its
    /// handlers in order until one gives a state.
    /// </summary>
    public static class EventFunc
    {
        public static Func<ExecutorEvent, IExecutorState> Group(params Func<ExecutorEvent, IExecutorState>[] handlers)
        {
            return evnt =>
            {
                foreach (var handler in handlers)
                {
                    IExecutorState state = handler(evnt);
                    if (state != null)
                    {
                        return state;
                    }
                }
                return null;
            };
        }

        public static EventCondition IfEventIs(this ExecutorEvent expected)
        {
            return new EventCondition(evnt => evnt != null && evnt == expected);
        }

        public static EventCondition IfNullEvent()
        {
            return new EventCondition(evnt => evnt == null);
        }

        public class EventCondition
        {
            private readonly Func<ExecutorEvent, bool> condition;

            internal EventCondition(Func<ExecutorEvent, bool> condition)
            {
                this.condition = condition;
            }

            public Func<ExecutorEvent, IExecutorState> Then(Func<IExecutorState> handler)
            {
                return evnt => condition(evnt) ? handler() : null;
            }

            public Func<ExecutorEvent, IExecutorState> Then(IExecutorState state)
            {
                return evnt => condition(evnt) ? state : null;
            }

            /// <summary>
            /// Runs the action for a matching event and stays in the state.
            /// </summary>
            public Func<ExecutorEvent, IExecutorState> ThenDo(Action action)
            {
                return evnt =>
                {
                    if (condition(evnt))
                    {
                        action();
                    }
                    return null;
                };
            }
        }
    }
}
