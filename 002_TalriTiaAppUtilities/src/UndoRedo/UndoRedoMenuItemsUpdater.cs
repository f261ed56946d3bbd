/*
 * Keeps undo and redo menu items in step with an UndoRedoManager by updating both whenever the
 * manager raises StatusChanged and whenever an item is assigned. Each item is enabled only when
 * its operation is possible. Its text is the base label followed by the quoted, lower-cased action
 * description.
 */
using System;
using System.Windows.Forms;

namespace TalriTiaAppUtilities.UndoRedo
{
public class UndoRedoMenuItemsUpdater
{
	public UndoRedoMenuItemsUpdater(UndoRedoManager undoRedoManager)
	{
		manager = undoRedoManager;
		manager.StatusChanged += (object o, EventArgs e) => { UpdateMenus(); };
	}

	public void SetUndoMenuItem(ToolStripMenuItem undoMenuItem, string undoLabelText)
	{
		undoItem = undoMenuItem;
		undoItemLabel = undoLabelText;
		UpdateMenus();
	}

	public void SetRedoMenuItem(ToolStripMenuItem redoMenuItem, string redoLabelText)
	{
		redoItem = redoMenuItem;
		redoItemLabel = redoLabelText;
		UpdateMenus();
	}

	private void UpdateMenus()
	{
		UpdateMenuItem(undoItem, undoItemLabel, manager.UndoActionText, manager.CanUndo);
		UpdateMenuItem(redoItem, redoItemLabel, manager.RedoActionText, manager.CanRedo);
	}

	private static void UpdateMenuItem(ToolStripMenuItem item, string label, string actionLabel, bool canUndoRedo)
	{
		// Either item may still be unset; it is skipped until its setter runs.
		if (item == null)
		{
			return;
		}
		item.Enabled = canUndoRedo;
		item.Text = label;
		if (canUndoRedo)
		{
			if (string.IsNullOrEmpty(actionLabel))
			{
				// Example: label "Undo" with action "Delete Row" gives "Undo 'delete row'", an
				// empty description gives "Undo <???>", and when the item is disabled the text is
				// just "Undo".
				item.Text += " <???>";
			}
			else
			{
				item.Text += " '" + actionLabel.ToLower() + "'";
			}
		}
	}

	private ToolStripMenuItem undoItem;
	private ToolStripMenuItem redoItem;
	private string undoItemLabel;
	private string redoItemLabel;
	private UndoRedoManager manager;
}
}
