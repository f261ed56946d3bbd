using System;
using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Common;
using TalriTiaAppUtilities.Translation;

namespace TalriTiaAppControls.Forms
{
    /// <summary>
    /// Modal progress window of a ThreadTask: showing it starts the task. It has a message line,
    /// two progress bars (top for the whole job, bottom for the current step) and a Cancel
    /// button that cancels the task. Its methods may be called from the task's thread. The window
    /// does not close by itself: the task's owner closes it when the task ends.
    /// </summary>
    public class FormProgressTask : Form, InterfaceProgressTask
    {
        private readonly ThreadTask task;
        private readonly Label labelMessage;
        private readonly ProgressBar progressTop;
        private readonly ProgressBar progressBottom;
        private readonly Button buttonCancel;

        public FormProgressTask(ThreadTask task)
        {
            this.task = task;

            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(450, 130);

            labelMessage = new Label { Dock = DockStyle.Fill, AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft };
            progressTop = new ProgressBar { Dock = DockStyle.Fill };
            progressBottom = new ProgressBar { Dock = DockStyle.Fill };
            buttonCancel = new Button { Text = CommonTranslation.Cancel(), Anchor = AnchorStyles.Right, AutoSize = true };
            buttonCancel.Click += (sender, e) => CancelTask();

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 4, Padding = new Padding(8) };
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.Controls.Add(labelMessage, 0, 0);
            layout.Controls.Add(progressTop, 0, 1);
            layout.Controls.Add(progressBottom, 0, 2);
            layout.Controls.Add(buttonCancel, 0, 3);
            Controls.Add(layout);
        }

        /// <inheritdoc />
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            task.Start();
        }

        /// <summary>
        /// Closing the window while the task runs cancels the task instead (when cancelling is
        /// enabled); the window closes once the task ends.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && task.IsBusy())
            {
                e.Cancel = true;
                if (buttonCancel.Enabled)
                {
                    CancelTask();
                }
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Closes the window from any thread.
        /// </summary>
        public new void Close()
        {
            Run(() => base.Close());
        }

        public void SetMessage(string message)
        {
            Run(() => labelMessage.Text = message);
        }

        public void EnableCancel(bool enable)
        {
            Run(() => buttonCancel.Enabled = enable);
        }

        /// <summary>
        /// hide controls whether the top progress bar is shown.
        /// </summary>
        public void InitTopProgress(int min, int max, bool hide)
        {
            Run(() =>
            {
                progressTop.Visible = !hide;
                InitProgress(progressTop, min, max);
            });
        }

        public void InitBottomProgress(int min, int max)
        {
            Run(() => InitProgress(progressBottom, min, max));
        }

        public void SetTopProgressValue(int value)
        {
            Run(() => SetProgress(progressTop, value));
        }

        public void SetBottomProgressValue(int value)
        {
            Run(() => SetProgress(progressBottom, value));
        }

        /// <summary>
        /// Shows the error over this window.
        /// </summary>
        public void MsgErr(Exception ex)
        {
            Run(() => MsgBox.Error(this, ex));
        }

        /// <summary>
        /// Asks a yes/no question over this window and waits for the answer.
        /// </summary>
        public DialogResult MsgBoxYesNo(string message, string title)
        {
            var result = DialogResult.None;
            Run(() => result = MsgBox.AskYesNo(this, title, message));
            return result;
        }

        private void CancelTask()
        {
            buttonCancel.Enabled = false;
            task.Cancel();
        }

        private static void InitProgress(ProgressBar bar, int min, int max)
        {
            bar.Minimum = min;
            bar.Maximum = Math.Max(min, max);
            bar.Value = min;
        }

        /// <summary>
        /// Values outside the range are shown at its nearest end.
        /// </summary>
        private static void SetProgress(ProgressBar bar, int value)
        {
            bar.Value = Math.Min(Math.Max(value, bar.Minimum), bar.Maximum);
        }

        /// <summary>
        /// Runs the action on the window's thread and waits for it.
        /// </summary>
        private void Run(Action action)
        {
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
