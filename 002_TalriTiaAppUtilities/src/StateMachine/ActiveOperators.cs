/*
 * Builds boolean and conditional expressions whose results stay in step with their inputs. Each
 * operator computes its result from the inputs' current values, then subscribes a recompute lambda
 * to an event on every input. Later input updates therefore reassign the result's Value. Because
 * results are themselves active values, operators can be nested into expression trees.
 */
using System;

namespace TalriTiaAppUtilities.StateMachine
{
    public static class ActiveOperators
    {
        public static IActiveValue<bool> And(IActiveValue<bool> arg1, IActiveValue<bool> arg2)
        {
            ActiveValue<bool> result = new ActiveValue<bool>(arg1.Value && arg2.Value);
            Action updateAction = () => result.Value = arg1.Value && arg2.Value;
            arg1.ValueReallyUpdated += updateAction;
            arg2.ValueReallyUpdated += updateAction;
            return result;
        }

        public static IActiveValue<bool> Or(IActiveValue<bool> arg1, IActiveValue<bool> arg2)
        {
            ActiveValue<bool> result = new ActiveValue<bool>(arg1.Value || arg2.Value);
            Action updateAction = () => result.Value = arg1.Value || arg2.Value;
            arg1.ValueReallyUpdated += updateAction;
            arg2.ValueReallyUpdated += updateAction;
            return result;
        }

        /// <summary>
        /// The recompute is attached to both branches as well as the predicate, so it also runs
        /// when the branch not currently selected updates.
        /// </summary>
        public static ActiveValue<T> If<T>(IActiveValue<bool> predicate, IActiveValue<T> thenArg, IActiveValue<T> elseArg)
        {
            ActiveValue<T> result = new ActiveValue<T>(predicate.Value ? thenArg.Value : elseArg.Value);
            Action updateAction = () => result.Value = predicate.Value ? thenArg.Value : elseArg.Value;
            predicate.ValueReallyUpdated += updateAction;
            thenArg.ValueReallyUpdated += updateAction;
            elseArg.ValueReallyUpdated += updateAction;
            return result;
        }

        public static IActiveValue<bool> AreEqual<T>(IActiveValue<T> arg1, IActiveValue<T> arg2)
        {
            // Inside this static class, the unqualified Equals is object.Equals(object, object),
            // which compares two nulls as equal and otherwise defers to the first value's Equals.
            ActiveValue<bool> result = new ActiveValue<bool>(Equals(arg1.Value, arg2.Value));
            Action updateAction = () => result.Value = Equals(arg1.Value, arg2.Value);
            arg1.ValueReallyUpdated += updateAction;
            arg2.ValueReallyUpdated += updateAction;
            return result;
        }

        public static IActiveValue<bool> AreEqual<T>(IActiveValue<T> arg1, T arg2)
        {
            // The constant is wrapped in an ActiveValue that nothing else references, so only arg1
            // can trigger a recompute.
            return AreEqual(arg1, new ActiveValue<T>(arg2));
        }

        public static IActiveValue<bool> AreEqual<T>(T arg1, IActiveValue<T> arg2)
        {
            return AreEqual(new ActiveValue<T>(arg1), arg2);
        }

        public static IActiveValue<bool> Not(IActiveValue<bool> flag)
        {
            ActiveValue<bool> result = new ActiveValue<bool>(!flag.Value);
            // Unlike the other operators, this uses the value passed by the event rather than
            // rereading flag.Value.
            flag.ValueReallyChanged += value => result.Value = !value;
            return result;
        }

        public static IActiveValue<bool> True()
        {
            // The result has no inputs, so its value stays true unless a caller assigns Value
            // directly.
            return new ActiveValue<bool> { Value = true };
        }
    }
}
