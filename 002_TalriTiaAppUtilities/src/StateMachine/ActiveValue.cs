using System;

namespace TalriTiaAppUtilities.StateMachine
{
	/// <summary>
	/// Wrapper and notifier of an internal value.
	/// </summary>
	/// <typeparam name="T">Value's type.</typeparam>
	public class ActiveValue<T> : IActiveValue<T>
	{
		/// <summary>
		/// Triggered when the value has been changed.
		/// </summary>
		public event Action<T> ValueChanged;

		/// <summary>
		/// Triggered when the value has actually been changed.
		/// </summary>
		public event Action<T> ValueReallyChanged;

		/// <summary>
		/// Triggered when the value has been updated not necessarily set to another value.
		/// </summary>
		public event Action ValueUpdated;

		/// <summary>
		/// Triggered when the value has really been updated not necessarily set to another value.
		/// </summary>
		public event Action ValueReallyUpdated;

		/// <summary>
		/// Constructs an active value with default value.
		/// </summary>
		public ActiveValue()
			: this(default(T))
		{ }

		/// <summary>
		/// Construct an active value with the given initial value.
		/// </summary>
		/// <param name="initialValue">Initial value of the value.</param>
		public ActiveValue(T initialValue)
		{
			// The delegate is created once so Set always returns the same instance.
			this.setAction = new Action<T>(this.DoSet);
			this.value = initialValue;
		}

		/// <summary>
		/// Notifies about the initial value of the active value.
		/// </summary>
		public void InitialNotify()
		{
			// Raises only ValueChanged and ValueUpdated; the Really events fire solely on an
			// actual change.
			this.DoNotify(false);
		}

		/// <summary>
		/// Flag for bypassing the initial notification.
		/// </summary>
		public bool BypassInitialNotification { get; set; }

		/// <summary>
		/// The inner value.
		/// </summary>
		public T Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.DoSet(value);
			}
		}

		/// <summary>
		/// Method for setting the value, useful when we need only the setting method and not the value itself.
		/// </summary>
		public Action<T> Set
		{
			get { return this.setAction; }
		}

		/// <summary>
		/// Upon setting the new value, additionally notify.
		/// </summary>
		/// <param name="value">The value that is set.</param>
		private void DoSet(T value)
		{
			// object.Equals treats two nulls as equal and uses the type's Equals override.
			var changed = !object.Equals(this.value, value);
			// Setting an equal value raises no event at all, so the ValueChanged and ValueUpdated
			// events never fire without a change except through InitialNotify.
			if (changed) {
				this.value = value;
				this.DoNotify(changed);
			}
		}

		/// <summary>
		/// Notifies about properties that have changed.
		/// </summary>
		/// <param name="changed">The flag whether to notify really/actual properties that have changed.</param>
		private void DoNotify(bool changed)
		{
			if (ValueChanged != null)
				ValueChanged(this.value);
			if (ValueUpdated != null)
				ValueUpdated();
			if (changed) {
				if (ValueReallyChanged != null)
					ValueReallyChanged(this.value);
				if (ValueReallyUpdated != null)
					ValueReallyUpdated();
			}
		}

		/// <summary>
		/// Gets a string representation of the active value.
		/// </summary>
		/// <returns>A string representation of the active value.</returns>
		public override string ToString()
		{
			// Throws for a null reference value.
			return this.value.ToString();
		}

		/// <summary>
		/// The inner value.
		/// </summary>
		T value;

		/// <summary>
		/// The inner private method for changing the value.
		/// </summary>
		Action<T> setAction;
	}
}
