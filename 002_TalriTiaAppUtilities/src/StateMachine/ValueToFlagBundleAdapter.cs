/*
 * Presents a bundle of values of any type as a bundle of booleans by passing each value through a
 * converter. Changes to the source's target and current values are forwarded into two
 * ActiveValue<bool> proxies owned by this adapter, so listeners see only converted values. Pending
 * state and acceptance are handed on to the source.
 */
using System;

namespace TalriTiaAppUtilities.StateMachine
{
    public class ValueToFlagBundleAdapter<T> : IActiveValueBundle<bool>
    {
        private IActiveValueBundle<T> activeValue;
        private Func<T, bool> converter;

        private ActiveValue<bool> currentProxyState;
        private ActiveValue<bool> targetProxyState;

        public ValueToFlagBundleAdapter(IActiveValueBundle<T> activeValue, Func<T, bool> converter)
        {
            this.activeValue = activeValue;
            this.converter = converter;

            // The proxies are not seeded from the source's present values; they change only when
            // the source raises ValueChanged.
            currentProxyState = new ActiveValue<bool>();
            targetProxyState = new ActiveValue<bool>();

            activeValue.TargetState.ValueChanged += (newValue) => targetProxyState.Value = converter(newValue);
            activeValue.CurrentState.ValueChanged += (newValue) => currentProxyState.Value = converter(newValue);
        }

        public IActiveValue<bool> CurrentState
        {
            get { return currentProxyState; }
        }

        public IActiveValue<bool> TargetState
        {
            get { return targetProxyState; }
        }

        /// <summary>
        /// Accepts the source's target only when its converted value equals the condition. It does
        /// this by handing the source its own target value as the condition, which always matches.
        /// </summary>
        public void AcceptTargetStateIf(bool targetValueCondition)
        {
            if (converter(activeValue.TargetState.Value) == targetValueCondition)
                activeValue.AcceptTargetStateIf(activeValue.TargetState.Value);
        }

        public bool IsPending
        {
            get { return activeValue.IsPending; }
        }
    }
}
