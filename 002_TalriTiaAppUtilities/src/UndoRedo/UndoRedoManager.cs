using System;
using System.Collections.Generic;

namespace TalriTiaAppUtilities.UndoRedo
{
/// <summary>
/// Keeps the undo and redo histories. Each entry is a list of revert actions made just before
/// their actions ran; a complex action gathers every action done between Begin and End into
/// one entry. Undoing an entry runs its reverts last to first, making the redo entry the same
/// way, so undo and redo mirror each other.
/// </summary>
public class UndoRedoManager
{
	public event EventHandler StatusChanged;

	public bool CanUndo { get { return undoStack.Count > 0; } }
	public bool CanRedo { get { return redoStack.Count > 0; } }
	public string UndoActionText { get { return CanUndo ? undoStack.Peek().Text : string.Empty; } }
	public string RedoActionText { get { return CanRedo ? redoStack.Peek().Text : string.Empty; } }

	public bool Do(IRevertibleAction action, string description)
	{
		// The revert is made first: it records the state the action is about to change.
		IRevertibleAction revert = action.CreateRevertAction();
		if (!action.Exec())
		{
			return false;
		}
		if (complexEntry != null)
		{
			complexEntry.Reverts.Add(revert);
			return true;
		}
		var entry = new Entry(description);
		entry.Reverts.Add(revert);
		Push(entry);
		return true;
	}

	public bool BeginComplexAction(string description)
	{
		if (complexDepth++ == 0)
		{
			complexEntry = new Entry(description);
		}
		return true;
	}

	public bool EndComplexAction()
	{
		if (complexDepth == 0)
		{
			return false;
		}
		if (--complexDepth == 0)
		{
			Entry entry = complexEntry;
			complexEntry = null;
			if (entry.Reverts.Count > 0)
			{
				Push(entry);
			}
		}
		return true;
	}

	public void Undo()
	{
		if (CanUndo)
		{
			redoStack.Push(Apply(undoStack.Pop()));
			OnStatusChanged();
		}
	}

	public void Redo()
	{
		if (CanRedo)
		{
			undoStack.Push(Apply(redoStack.Pop()));
			OnStatusChanged();
		}
	}

	public void Clear()
	{
		undoStack.Clear();
		redoStack.Clear();
		OnStatusChanged();
	}

	private static Entry Apply(Entry entry)
	{
		var opposite = new Entry(entry.Text);
		for (int i = entry.Reverts.Count - 1; i >= 0; i--)
		{
			opposite.Reverts.Add(entry.Reverts[i].CreateRevertAction());
			entry.Reverts[i].Exec();
		}
		return opposite;
	}

	private void Push(Entry entry)
	{
		undoStack.Push(entry);
		redoStack.Clear();
		OnStatusChanged();
	}

	private void OnStatusChanged()
	{
		StatusChanged?.Invoke(this, EventArgs.Empty);
	}

	private class Entry
	{
		public Entry(string text)
		{
			Text = text;
		}

		public readonly string Text;
		public readonly List<IRevertibleAction> Reverts = new List<IRevertibleAction>();
	}

	private readonly Stack<Entry> undoStack = new Stack<Entry>();
	private readonly Stack<Entry> redoStack = new Stack<Entry>();
	private Entry complexEntry;
	private int complexDepth;
}
}
