/*
 * Declares observable-value contracts: IActiveValue exposes a value with change and update events,
 * IActiveValueBundle pairs a current and a target state with a pending flag, and IRequestInput
 * accepts a desired state and exposes output and readiness values.
 */
using System;

namespace TalriTiaAppUtilities.StateMachine {
	public interface IActiveValue<T> {
		event Action<T> ValueChanged;
		event Action<T> ValueReallyChanged;
		event Action    ValueUpdated;
		event Action    ValueReallyUpdated;
		T Value { get; }
		void InitialNotify();
	}

	public interface IActiveValueBundle<T> {
		IActiveValue<T> CurrentState { get; }
		IActiveValue<T> TargetState { get; }
		bool IsPending { get; }
		void AcceptTargetStateIf(T targetValueCondition);
	}

	public interface IRequestInput<T> {
		void RequestState(T desiredState);
		IActiveValue<T> Output { get; }
		IActiveValue<bool> Ready { get; }
	}

}
