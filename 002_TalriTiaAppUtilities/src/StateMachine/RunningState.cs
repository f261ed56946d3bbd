/*
 * Lifecycle states: Stopped is 0, followed by Starting, Started and Stopping.
 */
namespace TalriTiaAppUtilities.StateMachine {
	public enum RunningState {
		Stopped = 0,
		Starting,
		Started,
		Stopping
	}

}
