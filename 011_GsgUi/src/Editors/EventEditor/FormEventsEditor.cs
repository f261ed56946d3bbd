using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TalriTiaAppControls.General;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Translation;
using WelleVia.Editors.Events;
using WelleVia.Remote.Device.Files;
using WelleVia.Utils.Settings;
using GsgUi.Translation;

namespace GsgUi.Editors.EventEditor
{
    /// <summary>
    /// Editor of an events file (*.even): the list of events, added, edited and deleted through
    /// FormGsgEventParams, and a side panel with the file text as it will be saved.
    /// </summary>
    public class FormEventsEditor : FormEditorBase
    {
        private readonly GsgEventsManager manager = new GsgEventsManager();
        private readonly EventsHighlighter highlighter;

        public FormEventsEditor()
            : base("Events")
        {
            InitializeComponent();

            if (IdeParams.IsDesignMode())
                return;

            highlighter = new EventsHighlighter(textEvents);
            Localize();
            SettingsLoad();
            ModelToView();
        }

        private void Localize()
        {
            SetEditorName(GsgUiTranslation.TitleEdEvents());

            toolItemAdd.Text = CommonTranslation.Add();
            toolItemEdit.Text = CommonTranslation.Edit();
            toolItemDelete.Text = CommonTranslation.Delete();
            toolItemTogglePanel.Text = GsgUiTranslation.ParametersPanel();

            columnTime.Text = CommonTranslation.Time();
            columnTarget.Text = GsgUiTranslation.EventTarget();
            columnType.Text = GsgUiTranslation.EventType();
            columnArguments.Text = GsgUiTranslation.EventArguments();
        }

        #region Settings

        private void SettingsLoad()
        {
            splitContainer.Panel2Collapsed = AppSettings.Events.HidePanel.Value;
            toolItemTogglePanel.Checked = !splitContainer.Panel2Collapsed;
        }

        protected override void SettingsSave()
        {
            AppSettings.Events.HidePanel.Value = splitContainer.Panel2Collapsed;
        }

        #endregion

        #region FormEditorBase

        protected override bool DoOpen(string path)
        {
            // A line that is no event stops the load; the error names the line.
            try
            {
                manager.Load(path);
            }
            catch (Exception ex)
            {
                MsgBox.Error(this, ex, GsgUiTranslation.ErrorsWereDetectedDuringFileLoading());
                ModelToView();
                return false;
            }
            ModelToView();
            return true;
        }

        protected override bool DoSave(string path)
        {
            // The manager writes nothing for an empty list and reports it as a failure.
            if (!manager.Save(path))
            {
                MsgBox.Error(this, GsgUiTranslation.ErrorsWereDetectedDuringFileSaving());
                return false;
            }
            return true;
        }

        public override ToolStrip GetToolStrip()
        {
            return null;
        }

        public override string GetFileDialogFilter()
        {
            return GsgUiTranslation.FilesFilterEvent() + " (" + SupportedFileTypes.MaskEvents + ")|" + SupportedFileTypes.MaskEvents;
        }

        #endregion

        #region View

        private void ModelToView()
        {
            listEvents.BeginUpdate();
            listEvents.Items.Clear();
            foreach (var gsgEvent in manager.Events)
            {
                listEvents.Items.Add(new ListViewItem(new[]
                {
                    gsgEvent.TimeString,
                    GetTargetString(gsgEvent),
                    GsgEventUiAdaptor.GetEventTypeString(gsgEvent.Type),
                    gsgEvent.GetParametersString()
                }));
            }
            listEvents.EndUpdate();

            // The panel shows the text in file order, sorted by time.
            textEvents.Text = manager.ToText();
            highlighter.Highlight();
            UpdateControlsEnableState();
        }

        private static string GetTargetString(GsgEvent gsgEvent)
        {
            switch (gsgEvent.TargetType)
            {
                case GsgEventTargetType.Scenario:
                    return GsgUiTranslation.EventTargetScenario();
                case GsgEventTargetType.Channel:
                    return GsgUiTranslation.EventTargetChannel() + " " + gsgEvent.ChannelNumberString;
                case GsgEventTargetType.SatelliteId:
                    return gsgEvent.SatelliteId.ToString();
                case GsgEventTargetType.SatelliteSystem:
                    return GsgEventUiAdaptor.GetTargetSatelliteSystemString(gsgEvent.SatelliteSystem);
                default:
                    return string.Empty;
            }
        }

        private void UpdateControlsEnableState()
        {
            toolItemEdit.Enabled = listEvents.SelectedIndices.Count == 1;
            toolItemDelete.Enabled = listEvents.SelectedIndices.Count > 0;
        }

        #endregion

        #region Editing

        /// <summary>
        /// Shows the event dialog for a copy of the event; the result is null when the dialog is
        /// cancelled.
        /// </summary>
        private GsgEvent EditEvent(GsgEvent gsgEvent)
        {
            using (var form = new FormGsgEventParams(gsgEvent))
            {
                return form.ShowDialog(this) == DialogResult.OK ? form.ModifiedEvent : null;
            }
        }

        private void AddEvent()
        {
            var gsgEvent = EditEvent(GsgEventFactory.Create(GsgEventType.AbsPower));
            if (gsgEvent == null)
                return;

            manager.Events.Add(gsgEvent);
            OnModelChanged();
        }

        private void EditSelectedEvent()
        {
            if (listEvents.SelectedIndices.Count != 1)
                return;

            int index = listEvents.SelectedIndices[0];
            var gsgEvent = EditEvent(manager.Events[index]);
            if (gsgEvent == null)
                return;

            manager.Events[index] = gsgEvent;
            OnModelChanged();
            listEvents.Items[index].Selected = true;
        }

        private void DeleteSelectedEvents()
        {
            if (listEvents.SelectedIndices.Count == 0)
                return;

            // Removed from the end, so the indices still to remove stay valid.
            var indices = new List<int>();
            foreach (int index in listEvents.SelectedIndices)
                indices.Add(index);
            indices.Sort();
            for (int i = indices.Count - 1; i >= 0; i--)
                manager.Events.RemoveAt(indices[i]);

            OnModelChanged();
        }

        private void OnModelChanged()
        {
            ModelToView();
            SetModified();
        }

        #endregion

        #region Events

        private void OnAddClicked(object sender, EventArgs e)
        {
            AddEvent();
        }

        private void OnEditClicked(object sender, EventArgs e)
        {
            EditSelectedEvent();
        }

        private void OnDeleteClicked(object sender, EventArgs e)
        {
            DeleteSelectedEvents();
        }

        private void OnTogglePanel(object sender, EventArgs e)
        {
            splitContainer.Panel2Collapsed = !toolItemTogglePanel.Checked;
        }

        private void OnListSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControlsEnableState();
        }

        private void OnListKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                DeleteSelectedEvents();
            else if (e.KeyCode == Keys.Enter)
                EditSelectedEvent();
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip;
        private ToolStripButton toolItemAdd;
        private ToolStripButton toolItemEdit;
        private ToolStripButton toolItemDelete;
        private ToolStripButton toolItemTogglePanel;
        private SplitContainer splitContainer;
        private ListView listEvents;
        private ColumnHeader columnTime;
        private ColumnHeader columnTarget;
        private ColumnHeader columnType;
        private ColumnHeader columnArguments;
        private RichTextBox textEvents;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            toolStrip = new ToolStrip();
            toolItemAdd = new ToolStripButton();
            toolItemEdit = new ToolStripButton();
            toolItemDelete = new ToolStripButton();
            toolItemTogglePanel = new ToolStripButton();
            splitContainer = new SplitContainer();
            listEvents = new ListView();
            columnTime = new ColumnHeader();
            columnTarget = new ColumnHeader();
            columnType = new ColumnHeader();
            columnArguments = new ColumnHeader();
            textEvents = new RichTextBox();
            toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            SuspendLayout();

            // toolStrip
            toolStrip.Items.AddRange(new ToolStripItem[] { toolItemAdd, toolItemEdit, toolItemDelete, new ToolStripSeparator(), toolItemTogglePanel });
            toolStrip.Name = "toolStrip";
            toolStrip.TabIndex = 0;
            toolItemAdd.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolItemAdd.Name = "toolItemAdd";
            toolItemAdd.Text = "Add";
            toolItemAdd.Click += OnAddClicked;
            toolItemEdit.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolItemEdit.Name = "toolItemEdit";
            toolItemEdit.Text = "Edit";
            toolItemEdit.Click += OnEditClicked;
            toolItemDelete.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolItemDelete.Name = "toolItemDelete";
            toolItemDelete.Text = "Delete";
            toolItemDelete.Click += OnDeleteClicked;
            toolItemTogglePanel.CheckOnClick = true;
            toolItemTogglePanel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolItemTogglePanel.Name = "toolItemTogglePanel";
            toolItemTogglePanel.Text = "Panel";
            toolItemTogglePanel.Click += OnTogglePanel;

            // splitContainer
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Name = "splitContainer";
            splitContainer.Panel1.Controls.Add(listEvents);
            splitContainer.Panel2.Controls.Add(textEvents);
            splitContainer.Size = new System.Drawing.Size(784, 436);
            splitContainer.SplitterDistance = 480;
            splitContainer.TabIndex = 1;

            // listEvents
            listEvents.Columns.AddRange(new[] { columnTime, columnTarget, columnType, columnArguments });
            listEvents.Dock = DockStyle.Fill;
            listEvents.FullRowSelect = true;
            listEvents.HideSelection = false;
            listEvents.Name = "listEvents";
            listEvents.TabIndex = 0;
            listEvents.View = View.Details;
            listEvents.SelectedIndexChanged += OnListSelectedIndexChanged;
            listEvents.DoubleClick += OnEditClicked;
            listEvents.KeyDown += OnListKeyDown;
            columnTime.Text = "Time";
            columnTime.Width = 80;
            columnTarget.Text = "Target";
            columnTarget.Width = 110;
            columnType.Text = "Event";
            columnType.Width = 120;
            columnArguments.Text = "Arguments";
            columnArguments.Width = 200;

            // textEvents
            textEvents.Dock = DockStyle.Fill;
            textEvents.Font = new System.Drawing.Font("Courier New", 9F);
            textEvents.Name = "textEvents";
            textEvents.ReadOnly = true;
            textEvents.TabIndex = 0;
            textEvents.WordWrap = false;

            // FormEventsEditor
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 461);
            Controls.Add(splitContainer);
            Controls.Add(toolStrip);
            Name = "FormEventsEditor";
            Text = "FormEventsEditor";
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
