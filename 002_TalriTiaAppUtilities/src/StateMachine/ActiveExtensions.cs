namespace TalriTiaAppUtilities.StateMachine
{
	/// <summary>
	/// Utility methods for operations over IActiveValues.
	/// </summary>
	public static class ActiveExtensions
	{
		/// <summary>
		/// Create a "Gate" out of current and target state of state bundle.
		/// That means that the resulting active state is true when both current 
		/// state bundle and target state are true.
		/// </summary>
		public static IActiveValue<bool> CreateGate(this IActiveValueBundle<bool> bundle)
		{
			// True only while both the current and target states are true.
			return ActiveOperators.And(bundle.CurrentState, bundle.TargetState);
		}

		/// <summary>
		/// Apply boolean NOT operation to an active boolean value.
		/// That means that the resulting active state is true when 
		/// given boolean is false.
		/// </summary>
		public static IActiveValue<bool> Not(this IActiveValue<bool> value)
		{
			return ActiveOperators.Not(value);
		}
	}
}
