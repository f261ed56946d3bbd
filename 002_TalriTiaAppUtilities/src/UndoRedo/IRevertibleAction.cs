/*
 * An action that runs, reports success as a bool, and can create the action that reverts it.
 */
namespace TalriTiaAppUtilities.UndoRedo {
	public interface IRevertibleAction {
		bool Exec();
		IRevertibleAction CreateRevertAction();
	}
}
