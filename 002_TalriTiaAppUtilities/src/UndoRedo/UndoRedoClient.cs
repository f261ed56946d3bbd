/*
 * Lets a component run revertible actions through an optional UndoRedoManager. When a manager is
 * set, actions and complex-action brackets go through it. Without one, the action just executes
 * and the brackets report success. SimpleAction wraps two delegates: one performs the change and
 * one builds the action that reverts it.
 */
using System;

namespace TalriTiaAppUtilities.UndoRedo
{
public class SimpleAction: IRevertibleAction
{
	public SimpleAction(Func<bool> execFunc, Func<IRevertibleAction> createRevertActionFunc)
	{
		exec = execFunc;
		createRevertAction = createRevertActionFunc;
	}

	public bool Exec()
	{
		return exec();
	}

	public IRevertibleAction CreateRevertAction()
	{
		return createRevertAction();
	}

	private Func<bool> exec;
	private Func<IRevertibleAction> createRevertAction;
}

public class UndoRedoClient
{
	public UndoRedoManager Server
	{
		get { return undoRedoManager; }
		set { undoRedoManager = value;  }
	}

	public bool DoAction(IRevertibleAction action, string description)
	{
		bool res = false;
		if (undoRedoManager != null)
		{
			res = undoRedoManager.Do(action, description);
		}
		else
		{
			// Without a manager nothing is recorded, so this action cannot be undone later.
			res = action.Exec();
		}
		return res;
	}

	public bool BeginComplexAction(string description)
	{
		return (undoRedoManager == null) ? true : undoRedoManager.BeginComplexAction(description);
	}

	public bool EndComplexAction()
	{
		return (undoRedoManager == null) ? true : undoRedoManager.EndComplexAction();
	}

	public void ClearUndoRedo()
	{
		if (undoRedoManager != null)
		{
			undoRedoManager.Clear();
		}
	}

	private UndoRedoManager undoRedoManager;
}
}
