/*
 * Plays an RSG trajectory to the device address shown in the output box, taking the trajectory
 * from a file or from an open RsgEditor. A file is read into a model the form owns, while
 * connecting an editor makes it read-only, sets its Player to this form and uses its Model. Start
 * wraps a PlayerRecordSource built from the model and address in a RecordTask and subscribes to
 * its events, and each handler runs its work on the form's thread through Invoke. The recordTask
 * field being non-null is the running state that the button and UpdateEnabledState both read.
 */
namespace GsgUi.Remote.RsgPlayer
{
    using TalriTiaAppControls.Utils;

    using TalriTiaAppUtilities.Translation;

    using WelleVia.Editors.Trajectory.Rsg;
    using WelleVia.Remote;
    using WelleVia.Remote.Connection;
    using WelleVia.Remote.Recorder;

    using GsgUi.Common;
    using GsgUi.Editors.Trajectory.Rsg;
    using GsgUi.Properties;
    using GsgUi.Remote.Connections;
    using GsgUi.Translation;
    using GsgUi.Utils;

    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;


    public partial class FormRsgPlayer : FormBase
    {
        public FormRsgPlayer()
            : base(true)
        {
            // Controls must exist before Localize sets their texts. With recordTask still null,
            // UpdateEnabledState shows the idle layout for the designer's checked File option.
            this.InitializeComponent();
            this.Localize();
            this.UpdateEnabledState();
        }

        /// <summary>
        /// Carries the Index taken from the record source's ThreadCommandSent arguments to
        /// listeners of CommandSent.
        /// </summary>
        public class CommandSentEventArgs : EventArgs
        {
            public CommandSentEventArgs(int index)
            {
                this.Index = index;
            }

            public int Index { get; private set; }
        }

        public delegate void CommandSentEventHandler(object o, CommandSentEventArgs args);
        /// <summary>
        /// Raised on the form's thread for each command sent, only while an editor is connected and
        /// only if one was connected when playback started.
        /// </summary>
        public event CommandSentEventHandler CommandSent;
        /// <summary>
        /// Raised when the user stops playback or when the task ends, only while an editor is
        /// connected.
        /// </summary>
        public event EventHandler PlayerStateChanged;

        private void Localize()
        {
            this.Text = GsgUiTranslation.TitleRsgPlayer();
            this.btnPlayerState.Text = CommonTranslation.Start();
            this.btnPlayerState.Image = Resources.icoStart.ToBitmap();

            this.groupBoxSource.Text = GsgUiTranslation.RsgPlayerSource();
            this.groupBoxOutput.Text = GsgUiTranslation.RsgPlayerOutput();
        }

        private void buttonSelectSourceFile_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves both the path box and the current model unchanged.
            var dlg = new OpenFileDialog();
            dlg.Filter = GsgFileFilters.GetFilesFilterRsgTrajectory();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.textBoxInputFile.Text = dlg.FileName;
                this.OpenSourceFile(dlg.FileName);
            }
        }

        /// <summary>
        /// Blank or whitespace names leave the model null. Any other name gets a fresh RsgModel
        /// filled by RsgFileReader. A read failure resets the model to null, so a later Start
        /// reports a bad trajectory.
        /// </summary>
        private void OpenSourceFile(string fileName)
        {
            this.model = string.IsNullOrWhiteSpace(fileName) ? null : new RsgModel();
            if (this.model == null)
            {
                return;
            }

            try
            {
                RsgFileReader.Read(fileName, this.model, null);
            }
            catch (Exception exception)
            {
                this.model = null;
                MsgBox.Error(this, exception, GsgUiTranslation.ErrorsWereDetectedDuringFileLoading());
            }
        }

        /// <summary>
        /// Both radio buttons share this handler, and CheckedChanged fires for the one being
        /// unchecked as well as the one being checked.
        /// </summary>
        private void OnSourceTypeChanged(object sender, EventArgs e)
        {
            if (ReferenceEquals(this.radioButtonFileSource, sender))
            {
                if (this.radioButtonFileSource.Checked)
                {
                    // Disconnecting must come first, because ConnectEditor drops the model on
                    // release. Reloading the file afterwards gives the form its own model again.
                    this.ConnectEditor(null);
                }

                // When File becomes unchecked, passing null clears the file model.
                this.OpenSourceFile(this.radioButtonFileSource.Checked ? this.textBoxInputFile.Text : null);
            }
            else if (ReferenceEquals(this.radioButtonEditorSource, sender) && this.radioButtonEditorSource.Checked)
            {
                // Rebuilding the list first means the editor connected below is taken from the
                // current MDI children.
                this.buttonRefreshEditors_Click(this.buttonRefreshEditors, EventArgs.Empty);
                this.ConnectEditor((RsgEditor)this.comboBoxEditors.SelectedValue);
            }

            this.UpdateEnabledState();
        }

        /// <summary>
        /// Rebinding the data source resets the selection, so the previous value is read first and
        /// restored afterwards.
        /// </summary>
        private void buttonRefreshEditors_Click(object sender, EventArgs e)
        {
            var selection = (RsgEditor)this.comboBoxEditors.SelectedValue;
            this.UpdateEditorsCombo();
            this.SetComboItem(selection);
        }

        private void buttonOpenEditor_Click(object sender, EventArgs e)
        {
            // Without a main form there is nowhere to open an editor.
            var mainForm = GsgUiServices.GetMainForm();
            if (mainForm == null)
            {
                return;
            }

            var dlg = new OpenFileDialog();
            dlg.Filter = GsgFileFilters.GetFilesFilterRsgTrajectory();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                var newEditor = GsgUiServices.OpenRsgEditor(dlg.FileName);
                if (newEditor != null)
                {
                    this.UpdateEditorsCombo();
                    // The new editor is connected before it is selected, because setting the
                    // selection from code does not raise SelectionChangeCommitted.
                    this.ConnectEditor(newEditor);
                    this.SetComboItem(newEditor);
                }
            }
        }

        private void SetComboItem(RsgEditor editor)
        {
            if (editor != null)
            {
                // Selection goes by value, matching the ValueMember set in UpdateEditorsCombo.
                this.comboBoxEditors.SelectedValue = editor;
            }
            else
            {
                this.comboBoxEditors.SelectedIndex = -1;
            }
        }

        private void UpdateEditorsCombo()
        {
            var list = new List<EditorRef>();
            var mainForm = GsgUiServices.GetMainForm();
            // Clearing the data source first means the combo stays empty when there is no main
            // form.
            this.comboBoxEditors.DataSource = null;

            if (mainForm == null)
            {
                return;
            }

            foreach (var mdiChild in mainForm.MdiChildren)
            {
                if (mdiChild is RsgEditor)
                {
                    var editor = (RsgEditor)mdiChild;
                    list.Add(new EditorRef(editor));
                }
            }

            // Display and value members are set before binding so each item shows EditorRef.Text
            // and yields EditorRef.Editor.
            this.comboBoxEditors.DisplayMember = "Text";
            this.comboBoxEditors.ValueMember = "Editor";
            this.comboBoxEditors.DataSource = list;
        }

        /// <summary>
        /// Holds an editor through a WeakReference, so a list entry does not keep a closed editor
        /// alive.
        /// </summary>
        private class EditorRef
        {
            public EditorRef(RsgEditor rsgEditor)
            {
                this.editorRef = new WeakReference(rsgEditor);
            }

            public string Text
            {
                get
                {
                    var editor = this.editorRef.Target as RsgEditor;
                    if (editor != null)
                    {
                        return editor.Text;
                    }

                    // Text for an entry whose editor has been collected.
                    return "<Closed Editor>";
                }
            }

            public RsgEditor Editor
            {
                get
                {
                    var editor = this.editorRef.Target as RsgEditor;
                    // Hidden or collected editors yield null, so a stale entry selects no editor.
                    if (editor != null && editor.Visible)
                    {
                        return editor;
                    }

                    return null;
                }
            }

            private WeakReference editorRef;
        }

        /// <summary>
        /// Releases the current editor before taking the new one. The old editor becomes editable
        /// again, has Player cleared, loses the model and has its close handler removed. Passing
        /// null therefore only disconnects and leaves the model null. Reconnecting the same editor
        /// does not double the close handler, because the handler is removed first.
        /// </summary>
        private void ConnectEditor(RsgEditor rsgEditor)
        {
            if (this.connectedEditor != null)
            {
                this.connectedEditor.SetEditable(true);
                this.connectedEditor.Player = null;
                this.model = null;
                this.connectedEditor.FormClosed -= this.HandleEditorCloseEvent;
            }

            this.connectedEditor = rsgEditor;

            if (this.connectedEditor != null)
            {
                this.connectedEditor.SetEditable(false);
                this.connectedEditor.Player = this;
                this.model = this.connectedEditor.Model;
                rsgEditor.FormClosed += this.HandleEditorCloseEvent;
            }
        }

        /// <summary>
        /// Drops the closing editor, clears the selection, and rebuilds the list so the entry is
        /// refreshed.
        /// </summary>
        private void HandleEditorCloseEvent(object o, EventArgs e)
        {
            this.ConnectEditor(null);
            this.SetComboItem(null);
            this.UpdateEditorsCombo();
        }

        /// <summary>
        /// With the dialog, cancelling keeps the current address. If no connection is active, the
        /// text box is also left unchanged.
        /// </summary>
        private void SelectDevice(bool showDialog = true)
        {
            if (showDialog)
            {
                var fm = new FormConnections(false, AddressType.Undefined);
                if (fm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            var c = RemoteClassFactory.GetConnectionManager().GetActiveConnection();
            if (c == null)
            {
                return;
            }

            this.textBoxDevice.Text = c.GetAddress();
        }

        private void buttonSelectDevice_Click(object sender, EventArgs e)
        {
            this.SelectDevice();
        }

        private void FormRsgPlayer_Shown(object sender, EventArgs e)
        {
            // Fills the address from any connection already active, without prompting.
            this.SelectDevice(false);
        }

        /// <summary>
        /// Ignored unless the Editor source is chosen.
        /// </summary>
        private void comboBoxEditors_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (!this.radioButtonEditorSource.Checked)
            {
                return;
            }

            var newEditor = this.GetEditorFromCombo();
            if (newEditor == null)
            {
                // After the error, ConnectEditor(null) still runs, so any current editor is
                // released and the selection cleared.
                MsgBox.Error(this, GsgUiTranslation.CantSelectThisEditor());
            }

            this.ConnectEditor(newEditor);
            this.SetComboItem(newEditor);
        }

        private RsgEditor GetEditorFromCombo()
        {
            return this.comboBoxEditors.SelectedValue as RsgEditor;
        }

        private void OnClosed(object sender, FormClosedEventArgs e)
        {
            // Handlers are removed before Stop, so events raised while stopping do not Invoke onto
            // the closing form.
            if (this.recordTask != null)
            {
                this.recordTask.StateChanged -= this.OnRecorderStateChanged;
                this.recordTask.TaskBegin -= this.OnRecordTaskStarted;
                this.recordTask.TaskEnd -= this.OnRecordTaskCompleted;
                this.recordTask.DataReceived -= this.OnRecordTaskDataReceived;
                this.playerRecordSource.ThreadCommandSent -= this.OnThreadPlayerCommandSent;
                this.recordTask.Stop();
            }

            // Releases any connected editor so it becomes editable again.
            this.ConnectEditor(null);
        }

        /// <summary>
        /// Null means there is nothing to play. Otherwise it holds the file model or the connected
        /// editor's model.
        /// </summary>
        private WelleVia.Editors.Trajectory.Rsg.RsgModel model;
        private RsgEditor connectedEditor;

        /// <summary>
        /// Non-null from Start until the completion handler clears it.
        /// </summary>
        private RecordTask recordTask;

        private PlayerRecordSource playerRecordSource;

        private void btnPlayerState_Click(object sender, EventArgs e)
        {
            // The check on recordTask still lets Stop work while a task runs.
            if (this.model == null && this.recordTask == null)
            {
                MsgBox.Error(this, GsgUiTranslation.BadTrajectoryFileException());
                return;
            }

            if (this.recordTask == null)
            {
                // The record source is built from the trimmed address text and the current model.
                var playerRecordSource = new PlayerRecordSource(this.textBoxDevice.Text.Trim());
                playerRecordSource.SetRsgModel(this.model);
                this.playerRecordSource = playerRecordSource;

                // Only editor playback forwards command indices, so playing from a file never
                // raises CommandSent.
                if (this.connectedEditor != null)
                {
                    playerRecordSource.ThreadCommandSent += this.OnThreadPlayerCommandSent;
                }

                this.recordTask = new RecordTask(playerRecordSource, null, null);
                this.recordTask.StateChanged += this.OnRecorderStateChanged;
                this.recordTask.TaskBegin += this.OnRecordTaskStarted;
                this.recordTask.TaskEnd += this.OnRecordTaskCompleted;
                this.recordTask.DataReceived += this.OnRecordTaskDataReceived;
                this.recordTask.Start();

                this.btnPlayerState.Text = CommonTranslation.Stop();
                this.btnPlayerState.Image = Resources.icoStop.ToBitmap();
            }
            else
            {
                // Stop only requests the end. The field and the button are reset in
                // OnRecordTaskCompleted.
                this.recordTask.Stop();
                if (this.connectedEditor != null)
                {
                    this.PlayerStateChanged(this, new EventArgs());
                }
            }
        }

        private void OnThreadPlayerCommandSent(object o, PlayerRecordSource.ThreadCommandSentEventArgs args)
        {
            // Invoke waits for the form's thread. Checking connectedEditor inside the delegate
            // covers an editor disconnected after playback started.
            this.Invoke(
                (MethodInvoker)(() =>
                {
                    if (this.connectedEditor != null)
                    {
                        this.CommandSent(this, new CommandSentEventArgs(args.Index));
                    }
                }));
        }

        private void OnRecorderStateChanged(RecordSource2.AcquireState state)
        {
            this.Invoke((MethodInvoker)(() =>
            {
            }));
        }

        private void OnRecordTaskDataReceived(string data)
        {
            this.Invoke((MethodInvoker)(() =>
            {
            }));
        }

        private void OnRecordTaskStarted()
        {
            this.Invoke(
                (MethodInvoker)(() =>
                {
                    // recordTask is already set here, so source and output controls get disabled.
                    this.UpdateEnabledState();
                }));
        }

        private void OnRecordTaskCompleted(Exception ex)
        {
            this.Invoke(
                (MethodInvoker)(() =>
                {
                    // A null exception means the run finished normally.
                    if (ex == null)
                    {
                        MsgBox.Show(this, GsgUiTranslation.MsgTextOperationComplete(), GsgUiTranslation.Recorder(), MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MsgBox.Error(this, ex);
                    }

                    if (this.connectedEditor != null)
                    {
                        this.PlayerStateChanged(this, new EventArgs());
                    }

                    this.recordTask.Stop();
                    this.recordTask.StopRedirectOutputToSerialPort();
                    // Clearing the field before UpdateEnabledState makes the form idle again,
                    // which re-enables the source and output groups.
                    this.recordTask = null;

                    this.btnPlayerState.Text = CommonTranslation.Start();
                    this.btnPlayerState.Image = Resources.icoStart.ToBitmap();

                    this.UpdateEnabledState();
                }));
        }

        /// <summary>
        /// Busy disables the source panel and output group as a whole. When idle, the File option
        /// enables only the file button, while the Editor option enables the combo, refresh and
        /// open buttons.
        /// </summary>
        private void UpdateEnabledState()
        {
            bool isIdle = this.recordTask == null;

            this.tableSourcePanel.Enabled = isIdle;
            this.groupBoxOutput.Enabled = isIdle;

            if (isIdle)
            {
                var b = this.radioButtonFileSource.Checked;
                this.buttonSelectSourceFile.Enabled = b;

                var c = this.radioButtonEditorSource.Checked;
                this.comboBoxEditors.Enabled = c;
                this.buttonRefreshEditors.Enabled = c;
                this.buttonOpenEditor.Enabled = c;
            }
        }
    }
}
