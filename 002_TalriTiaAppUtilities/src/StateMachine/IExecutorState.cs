/*
 * Contract for a named state whose enter, update, event and exit methods each return an
 * IExecutorState.
 */
namespace TalriTiaAppUtilities.StateMachine {
	public interface IExecutorState {
		string Name { get; }
		IExecutorState EnterState();
		IExecutorState UpdateState();
		IExecutorState ProcessEvent(ExecutorEvent evnt);
		IExecutorState ExitState();
	}
}
