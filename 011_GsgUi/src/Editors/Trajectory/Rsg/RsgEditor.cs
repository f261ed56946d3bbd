using System;
using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppControls.General;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Translation;
using TalriTiaAppUtilities.UndoRedo;
using WelleVia.Editors.Trajectory.GoogleMaps;
using WelleVia.Editors.Trajectory.Rsg;
using GsgUi.Editors.Trajectory.Charts;
using GsgUi.Editors.Trajectory.GoogleMaps;
using GsgUi.Remote.RsgPlayer;
using GsgUi.Translation;
using GsgUi.Utils;

namespace GsgUi.Editors.Trajectory.Rsg
{
    /// <summary>
    /// Editor of a real-time scenario trajectory (*.traj): the list of RSG commands, edited through
    /// CommandEditorControl, the clipboard, drag and drop and undo/redo, and a preview of the
    /// trajectory the commands give (map and charts). While an RSG player plays its model the
    /// editor is locked and the command being played is highlighted.
    /// </summary>
    public class RsgEditor : FormEditorBase
    {
        private readonly RsgModel model = new RsgModel();
        private readonly WaypointModel trajectory = new WaypointModel();
        private readonly UndoRedoManager undoRedoManager = new UndoRedoManager();
        private readonly UndoRedoMenuItemsUpdater undoRedoMenuUpdater;
        private readonly RsgTrajectoryTracer tracer;
        private readonly RsgModelListView listView;
        private readonly RsgModelClipboardManager clipboardManager;

        private FormRsgPlayer player;
        private bool editable = true;
        private int lastPlayedIndex = -1;

        public RsgEditor()
            : base("RsgTrajectory")
        {
            InitializeComponent();

            if (IdeParams.IsDesignMode())
                return;

            listView = new RsgModelListView(listViewCommands) { Model = model };
            tracer = new RsgTrajectoryTracer(model, trajectory);
            clipboardManager = new RsgModelClipboardManager(model, tracer.CreateEngineStateProvider(), this);

            undoRedoMenuUpdater = new UndoRedoMenuItemsUpdater(undoRedoManager);
            undoRedoMenuUpdater.SetUndoMenuItem(menuItemUndo, CommonTranslation.Undo());
            undoRedoMenuUpdater.SetRedoMenuItem(menuItemRedo, CommonTranslation.Redo());
            model.SetUndoRedoManager(undoRedoManager, new ActionsDict());

            Localize();

            // The preview follows the traced trajectory; it is not edited there.
            trajectory.ConsistencyChecksDisabled = true;
            googleMap.SetModel(trajectory);
            charts.SetModel(new[] { new ChartTrajectoryItem(trajectory, GsgUiTranslation.Trajectory(), Color.Blue, 1) });

            new RsgViewConnector(new ModelView(this)).ConnectModel(model);
            ModifiedChanged += (o, e) => UpdateControlsEnableState();
            UpdateControlsEnableState();
        }

        private void Localize()
        {
            SetEditorName(GsgUiTranslation.TitleEdRsg());

            menuItemFile.Text = CommonTranslation.File();
            menuItemSave.Text = toolItemSave.Text = CommonTranslation.MenuItemSave();
            menuItemSaveAs.Text = CommonTranslation.MenuItemSaveAs();
            menuItemEdit.Text = CommonTranslation.Edit();
            menuItemCut.Text = CommonTranslation.Cut();
            menuItemCopy.Text = CommonTranslation.Copy();
            menuItemPaste.Text = CommonTranslation.Paste();

            toolItemAdd.Text = GsgUiTranslation.RsgBtnAdd();
            toolItemEdit.Text = GsgUiTranslation.RsgBtnEdit();
            toolItemRemove.Text = GsgUiTranslation.RsgBtnRemove();
            toolItemCleanup.Text = GsgUiTranslation.RsgBtnCleanup();
            toolItemUpdateTrajectory.Text = GsgUiTranslation.RsgBtnEnableTrajectoryUpdate();
        }

        #region Public

        public RsgModel Model
        {
            get { return model; }
        }

        /// <summary>
        /// The player that plays this editor's model, or null. The played command is shown in bold,
        /// the commands already sent struck out.
        /// </summary>
        public FormRsgPlayer Player
        {
            get { return player; }
            set
            {
                if (player != null)
                {
                    player.CommandSent -= OnPlayerCommandSent;
                    player.PlayerStateChanged -= OnPlayerStateChanged;
                }
                player = value;
                if (player != null)
                {
                    player.CommandSent += OnPlayerCommandSent;
                    player.PlayerStateChanged += OnPlayerStateChanged;
                }
                ResetHighlighting();
            }
        }

        /// <summary>
        /// Locks or unlocks every change of the model from this window.
        /// </summary>
        public void SetEditable(bool isEditable)
        {
            editable = isEditable;
            listView.SetEditable(isEditable);
            UpdateControlsEnableState();
        }

        #endregion

        #region FormEditorBase

        protected override bool DoOpen(string path)
        {
            try
            {
                RsgFileReader.Read(path, model, null);
            }
            catch (Exception ex)
            {
                MsgBox.Error(this, ex, GsgUiTranslation.ErrorsWereDetectedDuringFileLoading());
                return false;
            }
            return true;
        }

        protected override bool DoSave(string path)
        {
            try
            {
                RsgFileWriter.Write(path, model);
            }
            catch (Exception ex)
            {
                MsgBox.Error(this, ex, GsgUiTranslation.ErrorsWereDetectedDuringFileSaving());
                return false;
            }
            return true;
        }

        public override ToolStrip GetToolStrip()
        {
            return toolStripMerged;
        }

        public override string GetFileDialogFilter()
        {
            return GsgFileFilters.GetFilesFilterRsgTrajectory();
        }

        #endregion

        #region Commands

        private CommandEditorControl CreateCommandEditor(RsgModelItem baseItem)
        {
            var dlg = baseItem == null ? new CommandEditorControl() : new CommandEditorControl(baseItem);
            dlg.RsgStateProvider = tracer.CreateEngineStateProvider();
            // A cleared model has no time step; the editor then steps by a second.
            dlg.TimeStep = model.TimeStep > 0 ? model.TimeStep : 1.0;
            dlg.PlayingMode = player != null;
            return dlg;
        }

        private void OnAdd(object sender, EventArgs e)
        {
            if (!editable)
                return;
            // A new command goes at the selected command's time, or at the end.
            var selected = listView.GetSelectedItem();
            using (var dlg = CreateCommandEditor(null))
            {
                dlg.Time = selected != null ? selected.StartTime : model.TimeLength;
                if (dlg.ShowDialog(this) == DialogResult.OK && dlg.CreatedRsgItems != null)
                    model.InsertMany(dlg.CreatedRsgItems);
            }
        }

        private void OnEdit(object sender, EventArgs e)
        {
            var selected = listView.GetSelectedItem();
            if (!editable || selected == null)
                return;
            using (var dlg = CreateCommandEditor(selected))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK && dlg.CreatedRsgItems != null)
                    model.Replace(selected.Index, dlg.CreatedRsgItems);
            }
        }

        private void OnRemove(object sender, EventArgs e)
        {
            if (editable)
                listView.RemoveSelectedCommands();
        }

        private void OnCleanup(object sender, EventArgs e)
        {
            if (editable)
                model.Simplify();
        }

        private void OnCut(object sender, EventArgs e)
        {
            if (editable)
                clipboardManager.Cut();
        }

        private void OnCopy(object sender, EventArgs e)
        {
            clipboardManager.Copy();
        }

        private void OnPaste(object sender, EventArgs e)
        {
            if (editable)
                clipboardManager.Paste();
        }

        private void OnUndo(object sender, EventArgs e)
        {
            if (editable)
                undoRedoManager.Undo();
        }

        private void OnRedo(object sender, EventArgs e)
        {
            if (editable)
                undoRedoManager.Redo();
        }

        private void OnListKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                OnRemove(sender, e);
            else if (e.KeyCode == Keys.Enter)
                OnEdit(sender, e);
        }

        private void OnSave(object sender, EventArgs e)
        {
            Save();
        }

        private void OnSaveAs(object sender, EventArgs e)
        {
            SaveAs();
        }

        private void OnToggleTrajectoryUpdate(object sender, EventArgs e)
        {
            // Turning the update back on brings the preview up to date at once.
            if (toolItemUpdateTrajectory.Checked)
                UpdateTrajectory(TimeSpan.Zero);
            else
                labelStatus.Text = GsgUiTranslation.MsgTextRsgTrajectoryUpdateDisabled();
        }

        private void UpdateControlsEnableState()
        {
            bool selected = listViewCommands.SelectedIndices.Count > 0;
            toolItemAdd.Enabled = menuItemPaste.Enabled = editable;
            toolItemEdit.Enabled = editable && listView.GetSelectedItem() != null;
            toolItemRemove.Enabled = menuItemCut.Enabled = editable && selected;
            toolItemCleanup.Enabled = editable && model.Count > 0;
            menuItemCopy.Enabled = selected;
            menuItemSave.Enabled = toolItemSave.Enabled = IsModified();
        }

        #endregion

        #region Trajectory preview

        /// <summary>
        /// Traces the model again from the given time, unless the update is turned off.
        /// </summary>
        private void UpdateTrajectory(TimeSpan fromTime)
        {
            if (!toolItemUpdateTrajectory.Checked)
            {
                labelStatus.Text = GsgUiTranslation.MsgTextRsgTrajectoryUpdateDisabled();
                return;
            }
            labelStatus.Text = GsgUiTranslation.RsgEditorUpdatingTrajectoryInProgress();
            statusStrip.Refresh();
            var cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                tracer.TraceFromTime(fromTime);
            }
            finally
            {
                Cursor.Current = cursor;
                labelStatus.Text = string.Empty;
            }
        }

        #endregion

        #region Player

        /// <summary>
        /// The player raises this on the interface thread.
        /// </summary>
        private void OnPlayerCommandSent(object o, FormRsgPlayer.CommandSentEventArgs args)
        {
            if (lastPlayedIndex >= 0)
                listView.Highlight(lastPlayedIndex, listView.DefaultExecutedCommandFont);
            listView.Highlight(args.Index, listView.DefaultCurrentCommandFont);
            lastPlayedIndex = args.Index;
        }

        private void OnPlayerStateChanged(object o, EventArgs e)
        {
            ResetHighlighting();
        }

        private void ResetHighlighting()
        {
            listView.HighlightAll(listView.DefaultNonExecutedCommandFont);
            lastPlayedIndex = -1;
        }

        #endregion

        #region Model view

        /// <summary>
        /// Keeps the list, the preview and the modified flag in step with the model.
        /// </summary>
        private class ModelView : IRsgModelView
        {
            private readonly RsgEditor editor;

            public ModelView(RsgEditor editor)
            {
                this.editor = editor;
            }

            public void OnRsgModelUpdateCompleted(object o, RsgModel.EventInfo info)
            {
                editor.listView.OnUpdateCompleted(o, info);
                editor.SetModified();
                editor.UpdateTrajectory(info.Item != null ? info.Item.StartTime : TimeSpan.Zero);
            }

            public void OnRsgModelStartPositionChanged(object o, EventArgs info)
            {
                editor.SetModified();
                editor.UpdateTrajectory(TimeSpan.Zero);
            }

            public void OnRsgModelSelectionChanged(object o, RsgModel.EventInfo info)
            {
                editor.listView.OnModelSelectionChanged(o, info);
                editor.UpdateControlsEnableState();
            }

            public void OnRsgModelFill()
            {
                editor.listView.Fill();
                editor.UpdateTrajectory(TimeSpan.Zero);
            }

            public void OnRsgModelClear()
            {
                editor.listView.Clear();
            }
        }

        private class ActionsDict : RsgModel.IActionsDict
        {
            public string InsertItem { get { return GsgUiTranslation.RsgModelUndoRedoActionInsert(); } }
            public string ReplaceItem { get { return GsgUiTranslation.RsgModelUndoRedoActionReplace(); } }
            public string DeleteItem { get { return GsgUiTranslation.RsgModelUndoRedoActionDelete(); } }
            public string Simplify { get { return GsgUiTranslation.RsgModelUndoRedoActionSimplify(); } }
            public string Copy { get { return GsgUiTranslation.RsgModelUndoRedoActionCopy(); } }
            public string Move { get { return GsgUiTranslation.RsgModelUndoRedoActionMove(); } }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && player != null)
                Player = null;
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.menuStrip = new MenuStrip();
            this.menuItemFile = new ToolStripMenuItem();
            this.menuItemSave = new ToolStripMenuItem();
            this.menuItemSaveAs = new ToolStripMenuItem();
            this.menuItemEdit = new ToolStripMenuItem();
            this.menuItemUndo = new ToolStripMenuItem();
            this.menuItemRedo = new ToolStripMenuItem();
            this.menuItemCut = new ToolStripMenuItem();
            this.menuItemCopy = new ToolStripMenuItem();
            this.menuItemPaste = new ToolStripMenuItem();
            this.toolStrip = new ToolStrip();
            this.toolItemAdd = new ToolStripButton();
            this.toolItemEdit = new ToolStripButton();
            this.toolItemRemove = new ToolStripButton();
            this.toolItemCleanup = new ToolStripButton();
            this.toolItemUpdateTrajectory = new ToolStripButton();
            this.toolStripMerged = new ToolStrip();
            this.toolItemSave = new ToolStripButton();
            this.splitContainer = new SplitContainer();
            this.splitContainerPreview = new SplitContainer();
            this.listViewCommands = new ListView();
            this.googleMap = new GoogleMap();
            this.charts = new ChartsPanel();
            this.statusStrip = new StatusStrip();
            this.labelStatus = new ToolStripStatusLabel();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.splitContainerPreview.Panel1.SuspendLayout();
            this.splitContainerPreview.Panel2.SuspendLayout();
            this.splitContainerPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip: merged into the main frame's menu
            // 
            this.menuStrip.Items.AddRange(new ToolStripItem[] { this.menuItemFile, this.menuItemEdit });
            this.menuStrip.Visible = false;
            this.menuItemFile.DropDownItems.AddRange(new ToolStripItem[] { this.menuItemSave, this.menuItemSaveAs });
            this.menuItemFile.MergeAction = MergeAction.MatchOnly;
            this.menuItemFile.MergeIndex = 0;
            this.menuItemFile.Text = "File";
            this.menuItemSave.MergeAction = MergeAction.Replace;
            this.menuItemSave.MergeIndex = 2;
            this.menuItemSave.ShortcutKeys = Keys.Control | Keys.S;
            this.menuItemSave.Click += new EventHandler(this.OnSave);
            this.menuItemSaveAs.MergeAction = MergeAction.Replace;
            this.menuItemSaveAs.MergeIndex = 3;
            this.menuItemSaveAs.Click += new EventHandler(this.OnSaveAs);
            this.menuItemEdit.DropDownItems.AddRange(new ToolStripItem[] { this.menuItemUndo, this.menuItemRedo,
                new ToolStripSeparator(), this.menuItemCut, this.menuItemCopy, this.menuItemPaste });
            this.menuItemEdit.MergeAction = MergeAction.Insert;
            this.menuItemEdit.MergeIndex = 1;
            this.menuItemEdit.Text = "Edit";
            this.menuItemUndo.ShortcutKeys = Keys.Control | Keys.Z;
            this.menuItemUndo.Click += new EventHandler(this.OnUndo);
            this.menuItemRedo.ShortcutKeys = Keys.Control | Keys.Y;
            this.menuItemRedo.Click += new EventHandler(this.OnRedo);
            this.menuItemCut.ShortcutKeys = Keys.Control | Keys.X;
            this.menuItemCut.Click += new EventHandler(this.OnCut);
            this.menuItemCopy.ShortcutKeys = Keys.Control | Keys.C;
            this.menuItemCopy.Click += new EventHandler(this.OnCopy);
            this.menuItemPaste.ShortcutKeys = Keys.Control | Keys.V;
            this.menuItemPaste.Click += new EventHandler(this.OnPaste);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new ToolStripItem[] { this.toolItemAdd, this.toolItemEdit, this.toolItemRemove,
                this.toolItemCleanup, new ToolStripSeparator(), this.toolItemUpdateTrajectory });
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.Name = "toolStrip";
            this.toolItemAdd.Name = "toolItemAdd";
            this.toolItemEdit.Name = "toolItemEdit";
            this.toolItemRemove.Name = "toolItemRemove";
            this.toolItemCleanup.Name = "toolItemCleanup";
            this.toolItemUpdateTrajectory.Name = "toolItemUpdateTrajectory";
            this.toolItemAdd.Image = global::GsgUi.Properties.Resources.icoAdd.ToBitmap();
            this.toolItemAdd.Click += new EventHandler(this.OnAdd);
            this.toolItemEdit.Image = global::GsgUi.Properties.Resources.icoFileText.ToBitmap();
            this.toolItemEdit.Click += new EventHandler(this.OnEdit);
            this.toolItemRemove.Image = global::GsgUi.Properties.Resources.icoDelete.ToBitmap();
            this.toolItemRemove.Click += new EventHandler(this.OnRemove);
            this.toolItemCleanup.Image = global::GsgUi.Properties.Resources.icoApply.ToBitmap();
            this.toolItemCleanup.Click += new EventHandler(this.OnCleanup);
            this.toolItemUpdateTrajectory.Image = global::GsgUi.Properties.Resources.icoRefresh.ToBitmap();
            this.toolItemUpdateTrajectory.CheckOnClick = true;
            this.toolItemUpdateTrajectory.Checked = true;
            this.toolItemUpdateTrajectory.Click += new EventHandler(this.OnToggleTrajectoryUpdate);
            foreach (ToolStripItem item in this.toolStrip.Items)
                item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            // 
            // toolStripMerged: handed to the main frame's toolbar
            // 
            this.toolStripMerged.Items.AddRange(new ToolStripItem[] { this.toolItemSave });
            this.toolStripMerged.Visible = false;
            this.toolItemSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolItemSave.Image = global::GsgUi.Properties.Resources.icoSave32x32;
            this.toolItemSave.MergeAction = MergeAction.Replace;
            this.toolItemSave.MergeIndex = 1;
            this.toolItemSave.Click += new EventHandler(this.OnSave);
            // 
            // listViewCommands: time, command, parameters, SCPI command
            // 
            this.listViewCommands.Columns.AddRange(new[] { new ColumnHeader { Width = 80 }, new ColumnHeader { Width = 140 },
                new ColumnHeader { Width = 200 }, new ColumnHeader { Width = 300 } });
            this.listViewCommands.Dock = DockStyle.Fill;
            this.listViewCommands.Name = "listViewCommands";
            this.listViewCommands.View = View.Details;
            this.listViewCommands.FullRowSelect = true;
            this.listViewCommands.HideSelection = false;
            this.listViewCommands.AllowDrop = true;
            this.listViewCommands.DoubleClick += new EventHandler(this.OnEdit);
            this.listViewCommands.KeyDown += new KeyEventHandler(this.OnListKeyDown);
            // 
            // splitContainer: commands left, preview right
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Panel1.Controls.Add(this.listViewCommands);
            this.splitContainer.Panel2.Controls.Add(this.splitContainerPreview);
            this.splitContainer.SplitterDistance = 420;
            // 
            // splitContainerPreview: map above, charts below
            // 
            this.splitContainerPreview.Dock = DockStyle.Fill;
            this.splitContainerPreview.Orientation = Orientation.Horizontal;
            this.splitContainerPreview.Panel1.Controls.Add(this.googleMap);
            this.splitContainerPreview.Panel2.Controls.Add(this.charts);
            this.googleMap.Dock = DockStyle.Fill;
            this.charts.Dock = DockStyle.Fill;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.Add(this.labelStatus);
            // 
            // RsgEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(900, 560);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStripMerged);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.statusStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "RsgEditor";
            this.ShowInTaskbar = false;
            this.Text = "RSG Editor";
            this.splitContainerPreview.Panel1.ResumeLayout(false);
            this.splitContainerPreview.Panel2.ResumeLayout(false);
            this.splitContainerPreview.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private MenuStrip menuStrip;
        private ToolStripMenuItem menuItemFile;
        private ToolStripMenuItem menuItemSave;
        private ToolStripMenuItem menuItemSaveAs;
        private ToolStripMenuItem menuItemEdit;
        private ToolStripMenuItem menuItemUndo;
        private ToolStripMenuItem menuItemRedo;
        private ToolStripMenuItem menuItemCut;
        private ToolStripMenuItem menuItemCopy;
        private ToolStripMenuItem menuItemPaste;
        private ToolStrip toolStrip;
        private ToolStripButton toolItemAdd;
        private ToolStripButton toolItemEdit;
        private ToolStripButton toolItemRemove;
        private ToolStripButton toolItemCleanup;
        private ToolStripButton toolItemUpdateTrajectory;
        private ToolStrip toolStripMerged;
        private ToolStripButton toolItemSave;
        private SplitContainer splitContainer;
        private SplitContainer splitContainerPreview;
        private ListView listViewCommands;
        private GoogleMap googleMap;
        private ChartsPanel charts;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel labelStatus;
    }
}
