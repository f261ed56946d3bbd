/*
 * Keeps a WinForms ListView in step with an RsgModel of trajectory commands. Row i shows model
 * command i, and one extra last row shows the scenario end time, so backend and model indices are
 * equal and only the range checks differ. Model events (OnUpdateCompleted,
 * OnModelSelectionChanged) rebuild rows or copy selection into the list. List events push
 * selection back to the model and turn drag and drop into model moves or copies. Two flags stop
 * each direction's changes from being echoed back by the other. Model must be set before Fill,
 * Clear, selection or update handling, since those read it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppControls.ListViewEx;
using TalriTiaAppUtilities.Common;
using TalriTiaAppUtilities.Units;
using WelleVia.Editors.Trajectory.Rsg;
using GsgUi.Translation;
using GsgUi.Utils;

namespace GsgUi.Editors.Trajectory.Rsg {
	internal class RsgModelListView {
		#region private

		/// <summary>
		/// The scenario-end row kept after the last command; ModelToBackendIndex subtracts it so
		/// that row never maps to a command.
		/// </summary>
		private const int tailingExtraLinesCount = 1;
		/// <summary>
		/// Formats times as seconds for both command rows and the end row.
		/// </summary>
		private static readonly ValueDescription TimeValueDesc = new ValueDescription(UnitsOfMeasure.Seconds, 0, 0, TimeSpan.MaxValue.TotalSeconds, 0, true, true);

		/// <summary>
		/// Order matches the ListView column indices used by Localize and by the cell array built
		/// in CommandToStrings.
		/// </summary>
		private enum Columns {
			TIME,
			COMMAND_NAME,
			ARGUMENTS,
			SCPI_COMMAND,
			COUNT
		}

		private class RsgCommandListItem : ListViewItem {
			private readonly RsgModelItem item;

			public RsgCommandListItem(RsgModelItem associatedItem) : base(CommandToStrings(associatedItem)) {
				this.item = associatedItem;
			}

			/// <summary>
			/// Builds the cells in Columns order: start time in seconds, command name, argument
			/// list, and the SCPI text from a long-uppercase serializer. The SCPI cell is empty
			/// when the serializer produced no sentence.
			/// </summary>
			private static string[] CommandToStrings(RsgModelItem item) {
				var scpiSerializer = new ScpiSerializer(TortaNia.Protocols.Scpi.HeaderFormat.OutputStyle.LongUpper);
				item.AcceptVisitor(scpiSerializer);

				return new[] {
					ValueWithUnitsUtils.ToString(new ValueWithUnits(item.StartTime.TotalSeconds, TimeValueDesc)),
					item.Name,
					ValueWithUnitsUtils.ArgValueListToString(RsgModel.GetCommandArgumentsList(item)),
					scpiSerializer.SentenceValue != null ? scpiSerializer.SentenceValue.ToString() : ""
			   };
			}

			public RsgModelItem Item {
				get { return item; }
			}
		}

		/// <summary>
		/// Bold, strikeout and regular variants of the list's own font, built in the constructor
		/// for callers to pass to Highlight and HighlightAll.
		/// </summary>
		public Font DefaultCurrentCommandFont;
		public Font DefaultExecutedCommandFont;
		public Font DefaultNonExecutedCommandFont;

		/// <summary>
		/// Carries the model index of the focused row, the model count when the end row is focused,
		/// or -1 when no row has focus.
		/// </summary>
		internal class ForucesItemEventArgs : EventArgs {
			public int Index { get; private set; }
			public ForucesItemEventArgs(int index) {
				this.Index = index;
			}
		}

		internal event EventHandler<ForucesItemEventArgs> FocusedItemChanged;

		#endregion

		/// <summary>
		/// Gates drag start, drag-over feedback and drop; no other operation here checks it.
		/// </summary>
		private bool isEditable = true;
		private RsgModel model;

		private readonly ListView backend;
		/// <summary>
		/// False while this class changes list rows or selection itself, so OnSelectionChanged does
		/// not push that back into the model.
		/// </summary>
		private bool processSelectionChangedFromGui = true;
		/// <summary>
		/// False while list selection is being written into the model, so OnModelSelectionChanged
		/// ignores model selection events raised meanwhile.
		/// </summary>
		private bool processSelectionChangedFromModel = true;


		/// <summary>
		/// Localize expects the ListView to already have at least four columns in Columns order.
		/// The list starts with just an end row at time zero.
		/// </summary>
		public RsgModelListView(ListView listView) {
			this.backend = listView;

			this.backend.ItemDrag += OnItemDrag;
			this.backend.DragDrop += OnDragDrop;
			this.backend.DragOver += OnDragOver;
			this.backend.DragEnter += OnDragEnter;
			this.backend.DragLeave += OnDragLeave;
			this.backend.SelectedIndexChanged += OnSelectionChanged;

			Localize();

			DefaultCurrentCommandFont = new Font(this.backend.Font, FontStyle.Bold);
			DefaultExecutedCommandFont = new Font(this.backend.Font, FontStyle.Strikeout);
			DefaultNonExecutedCommandFont = new Font(this.backend.Font, FontStyle.Regular);

			backend.Items.Clear();
			AddEndOfTrajectoryLine(TimeSpan.Zero);
		}


		private void AddEndOfTrajectoryLine(TimeSpan trajectoryEndTime) {
			var timeString = ValueWithUnitsUtils.ToString(new ValueWithUnits(trajectoryEndTime.TotalSeconds, TimeValueDesc));
			var commandString = GsgUiTranslation.RsgEditorScenarioEnd();
			var listItem = new ListViewItem(new[] { timeString, commandString });
			backend.Items.Add(listItem);
		}


		private void Localize() {
			backend.Columns[(int)Columns.TIME].Text = GsgUiTranslation.RsgColumnTime();
			backend.Columns[(int)Columns.COMMAND_NAME].Text = GsgUiTranslation.RsgColumnCommand();
			backend.Columns[(int)Columns.ARGUMENTS].Text = GsgUiTranslation.RsgColumnParameters();
			backend.Columns[(int)Columns.SCPI_COMMAND].Text = GsgUiTranslation.RsgColumnScpiCommand();
		}

		public void SetEditable(bool editable) {
			isEditable = editable;
		}

		public RsgModel Model {
			get { return model; }
			set {
				this.model = value;
			}
		}

		#region View Events

		private void OnSelectionChanged(object sender, EventArgs e) {
			if (processSelectionChangedFromGui) {
				processSelectionChangedFromModel = false;
				model.SelectOnly(BackendToModelSelectedItems());

				// allowCountEqual lets a focused end row report model.Count instead of -1.
				int index = this.backend.FocusedItem != null ? BackendToModelIndex(this.backend.FocusedItem.Index, true) : -1;
				if (this.FocusedItemChanged != null) {
					this.FocusedItemChanged(this, new ForucesItemEventArgs(index));
				}

				processSelectionChangedFromModel = true;
			}
		}

		#endregion

		#region Editor

		/// <summary>
		/// Model indices without a row are dropped by ModelSetToBackendSet, so in a list not yet
		/// filled only the existing rows change.
		/// </summary>
		public void HighlightAll(Font font) {
			var modelRange = SetUtils.CreatePointIndexRange(0, model.Count);
			var backendRange = ModelSetToBackendSet(modelRange);
			foreach (var i in backendRange) {
				backend.Items[i].Font = font;
			}
		}


		/// <summary>
		/// Silently ignores indices outside the command rows, and rows that are not command items.
		/// </summary>
		public void Highlight(int index, Font font) {
			int backendIndex = ModelToBackendIndex(index);
			if (backendIndex < 0) {
				return;
			}
			var item = FindListItem(backendIndex);
			if (item == null) {
				return;
			}
			item.Font = font;
		}


		/// <summary>
		/// Uses only the first selected row, and returns null when nothing is selected or that row
		/// is the end row.
		/// </summary>
		public RsgModelItem GetSelectedItem() {
			if (backend.SelectedItems.Count <= 0) {
				return null;
			}

			int backendIndex = backend.SelectedIndices[0];

			int index = BackendToModelIndex(backendIndex);
			if (index < 0) {
				return null;
			}

			var target = FindListItem(backendIndex);
			if (target == null) {
				return null;
			} else {
				return target.Item;
			}
		}


		#endregion

		#region Command

		public void RemoveSelectedCommands() {
			model.Delete(model.GetSelected());
		}

		#endregion

		#region Update/Initialization/Clear

		/// <summary>
		/// Rebuilds every command row from model index 0.
		/// </summary>
		public void Fill() {
			UpdateFields(0);
		}

		/// <summary>
		/// Leaves only an end row, showing the model's current TimeLength.
		/// </summary>
		public void Clear() {
			backend.Items.Clear();
			AddEndOfTrajectoryLine(model.TimeLength);
		}


		/// <summary>
		/// startRow is the index of the changed item, or model.Count when the event names none, in
		/// which case only the end row is rebuilt. GUI selection events are muted during removal.
		/// The top row position is saved first and restored after UpdateFields, so the view keeps
		/// the same top row.
		/// </summary>
		public void OnUpdateCompleted(object o, RsgModel.EventInfo info) {
			int startRow = info.Item != null ? info.Item.Index : model.Count;
			backend.BeginUpdate();
			processSelectionChangedFromGui = false;

			int topItemPos = ListViewItems.GetTopItemPosition(backend);

			// The end row stays: UpdateFields replaces it with one for the current TimeLength.
			int lastRowToDelete = backend.Items.Count - 2 - startRow;

			ListViewItems.RemoveListViewItems(backend, startRow, lastRowToDelete);

			processSelectionChangedFromGui = true;
			backend.EndUpdate();

			UpdateFields(startRow);
			ListViewItems.RestoreTopItemPosition(backend, topItemPos);

		}


		/// <summary>
		/// Copies IsSelected onto existing rows from the changed item to the end of the model,
		/// skipping indices with no row. Ignored when the event has no item or when the change came
		/// from this list.
		/// </summary>
		public void OnModelSelectionChanged(object o, RsgModel.EventInfo args) {
			if (args.Item == null) {
				return;
			}

			if (!processSelectionChangedFromModel) {
				return;
			}

			processSelectionChangedFromGui = false;

			for (int i = args.Item.Index; i < model.Count; i++) {
				RsgModelItem item = model.GetItem(i);
				int index = ModelToBackendIndex(i);
				if (index >= 0) {
					backend.Items[index].Selected = item.IsSelected;
				}
			}
			processSelectionChangedFromGui = true;
		}

		#endregion

		/// <summary>
		/// Rows that already exist are replaced in place. Model items past the current command rows
		/// are collected and appended after the old end row is removed, then a fresh end row with
		/// the current TimeLength is added. Example: with 2 command rows plus the end row,
		/// model.Count 4 and startIndex 0, rows 0 and 1 are replaced, row 2 is removed, and two
		/// rows plus a new end row are appended.
		/// </summary>
		private void UpdateFields(int startIndex) {
			backend.BeginUpdate();
			processSelectionChangedFromGui = false;

			var extra = new List<ListViewItem>();
			for (int i = startIndex; i < model.Count; i++) {
				var item = new RsgCommandListItem(model.GetItem(i));
				// Padding items are drawn light gray.
				if (item.Item.IsPadding) {
					item.BackColor = Color.LightGray;
				} else {
					item.BackColor = SystemColors.Window;
				}
				item.Selected = item.Item.IsSelected;

				int index = ModelToBackendIndex(i);
				if (index >= 0) {
					backend.Items[i] = item as ListViewItem;
				} else {
					extra.Add(item as ListViewItem);
				}
			}

			int baseIndex = backend.Items.Count - 1;
			backend.Items.RemoveAt(baseIndex);
			backend.Items.AddRange(extra.ToArray());

			AddEndOfTrajectoryLine(model.TimeLength);

			processSelectionChangedFromGui = true;
			backend.EndUpdate();

			backend.Focus();
		}


		private RsgCommandListItem FindListItem(int index) {
			var result = backend.Items[index] as RsgCommandListItem;
			return result;
		}


		#region Drag'n'drop

		/// <summary>
		/// The drop acts on the model's current selection, not on the dragged row. A mark after row
		/// k targets k+1, and allowCountEqual lets a mark before the end row target model.Count,
		/// which appends. A Move bit in the effect moves the selection; otherwise it is copied.
		/// </summary>
		private void OnDragDrop(object sender, DragEventArgs e) {
			if (!isEditable || backend.SelectedItems.Count == 0) {
				return;
			}

			int insertionIndex = backend.InsertionMark.Index;
			if (insertionIndex < 0) {
				return;
			}
			if (backend.InsertionMark.AppearsAfterItem) {
				insertionIndex++;
			}

			int index = BackendToModelIndex(insertionIndex, true);
			if (index >= 0) {
				var dragDecision = e.Effect & DragDropEffects.Move;
				if (dragDecision == DragDropEffects.Move)  {
					model.MoveSelectedCommands(index);
				} else {
					model.CopySelectedCommands(index);
				}
			}
		}

		/// <summary>
		/// The mark goes after the row when the cursor is below the row's midpoint: for example,
		/// with top 40, height 20 and cursor Y 55, 55 is past 50, so the mark goes after. The
		/// effect stays None unless the list is editable, the cursor is over a row and the target
		/// index is valid. Bit 8 of KeyState, the Ctrl key, selects Copy; otherwise Move.
		/// </summary>
		private void OnDragOver(object sender, DragEventArgs e) {
			Point localCoordinates = backend.PointToClient(new Point(e.X, e.Y));
			ListViewItem item = backend.GetItemAt(localCoordinates.X, localCoordinates.Y);
			e.Effect = DragDropEffects.None;

			if (isEditable && item != null) {

				int index = item.Index;
				Rectangle r = backend.GetItemRect(index);
				bool appearsAfter = localCoordinates.Y > r.Top + r.Height / 2;

				backend.InsertionMark.AppearsAfterItem = appearsAfter;
				backend.InsertionMark.Index = index;

				int backendIndex = index + (appearsAfter ? 1 : 0);
				if (BackendToModelIndex(backendIndex, true) >= 0) {
					item.Focused = true;
					if ((e.KeyState & 8) == 8) {
						e.Effect = DragDropEffects.Copy;
					} else {
						e.Effect = DragDropEffects.Move;
					}
				}
			}
		}

		private void OnDragEnter(object sender, DragEventArgs e) {
			e.Effect = e.AllowedEffect;
		}

		/// <summary>
		/// Index -1 hides the insertion mark.
		/// </summary>
		private void OnDragLeave(object sender, EventArgs e) {
			backend.InsertionMark.Index = -1;
		}

		/// <summary>
		/// The end row cannot start a drag.
		/// </summary>
		private void OnItemDrag(object sender, ItemDragEventArgs e) {
			if (!isEditable) {
				return;
			}
			var item = e.Item as ListViewItem;
			if (item == null) {
				return;
			}

			if (BackendToModelIndex(item.Index) < 0) {
				return;
			}

			backend.DoDragDrop(e.Item, DragDropEffects.Copy | DragDropEffects.Move);
		}
		#endregion

		/// <summary>
		/// Backend and model indices are the same, so this only range-checks. With model.Count 3,
		/// backend index 3 (the end row) gives -1, or 3 when allowCountEqual marks an insertion
		/// position.
		/// </summary>
		private int BackendToModelIndex(int backendIndex, bool allowCountEqual = false) {
			if (backendIndex >= 0) {
				if (allowCountEqual ? (backendIndex <= model.Count) : (backendIndex < model.Count)) {
					return backendIndex;
				}
			}
			return -1;
		}


		/// <summary>
		/// Valid only for rows before the trailing end row, so the result depends on the list's
		/// current rows rather than on model.Count.
		/// </summary>
		private int ModelToBackendIndex(int modelIndex) {
			if (modelIndex >= 0 && modelIndex < (backend.Items.Count - tailingExtraLinesCount)) {
				return modelIndex;
			}
			return -1;
		}


		/// <summary>
		/// A selected end row is left out, so the model never receives an index equal to its count.
		/// </summary>
		private SortedSet<int> BackendToModelSelectedItems() {
			var selectedModelIndices = new SortedSet<int>();
			foreach (int selectedBackendIndex in this.backend.SelectedIndices) {
				int selectedModelIndex = BackendToModelIndex(selectedBackendIndex);
				if (selectedModelIndex >= 0) {
					selectedModelIndices.Add(selectedBackendIndex);
				}
			}
			return selectedModelIndices;
		}


		private SortedSet<int> ModelSetToBackendSet(SortedSet<int> modelSet) {
			var backendSet = new SortedSet<int>();
			foreach (var i in modelSet) {
				int j = ModelToBackendIndex(i);
				if (j >= 0) {
					backendSet.Add(i);
				}
			}
			return backendSet;
		}

	}
}
