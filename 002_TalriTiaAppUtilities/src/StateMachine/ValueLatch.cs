/*
 * Keeps a requested value apart from the actual value. While latched, writes only change the
 * request. Update copies the request into the actual value when not latched and the two differ,
 * then raises ActualValueChanged and ActualValueUpdated. Every Update also recomputes a pending
 * flag, which reports whether the request still differs from the actual value.
 */
using System;
using System.Linq;

namespace TalriTiaAppUtilities.StateMachine
{
    /// <summary>
    /// ValueLatch class that enables you to stop the actual value from changing and update it afterwards,
    /// i.e do not expensive refreshes while changing the value, but update after.
    /// </summary>
    /// <typeparam name="T">The type of the latched value</typeparam>
    public class ValueLatch<T>
    {
        private T requestedValue;
        private bool latched = false;

        public event Action<T> ActualValueChanged;
        public event Action ActualValueUpdated;
        /// <summary>
        /// Handlers are attached directly to the inner changePending value, so they see its
        /// ValueChanged event as it is raised.
        /// </summary>
        public event Action<bool> ValueChangeIsPending
        {
            add
            {
                changePending.ValueChanged += value;
            }
            remove
            {
                changePending.ValueChanged -= value;
            }
        }

        private readonly ActiveValue<T> actualValue = new ActiveValue<T>();
        private readonly ActiveValue<bool> changePending = new ActiveValue<bool>();

        public ValueLatch(T initialValue)
        {
            // Both start equal, so no change is pending at construction.
            actualValue.Value = requestedValue = initialValue;
        }

        public T Value
        {
            get
            {
                return actualValue.Value;
            }
            set
            {
                this.requestedValue = value;
                Update();
            }
        }

        public IActiveValue<T> ActualValue
        {
            get
            {
                return actualValue;
            }
        }

        public void SetLatched(bool newLatchedValue)
        {
            // Update runs only when the latch state actually flips, so repeating the same state
            // does nothing.
            if (this.latched != newLatchedValue)
            {
                this.latched = newLatchedValue;
                Update();
            }
        }

        private void Update()
        {
            // If a request returns to the actual value before unlatching, no events fire. For
            // example, with actual 1, latching and setting 2 then 1 produces nothing on unlatch.
            if (!latched && !Equals(actualValue.Value, requestedValue))
            {
                actualValue.Value = requestedValue;
                ActualValueChanged?.Invoke(actualValue.Value);
                ActualValueUpdated?.Invoke();
            }
            // This is recomputed on every call. It is true only while latched with a differing
            // request.
            changePending.Value = !Equals(actualValue.Value, requestedValue);
        }
    }
}
