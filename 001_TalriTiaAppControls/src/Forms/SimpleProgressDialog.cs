using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using TalriTiaAppUtilities.Translation;

namespace TalriTiaAppControls.Forms
{
    /// <summary>
    /// Waits for background work under a small modal "please wait" window, so the user cannot
    /// act on the application until the work ends.
    /// </summary>
    public static class SimpleProgressDialog
    {
        /// <summary>
        /// Starts the worker unless it already runs, then waits for it to complete. A null worker
        /// (nothing to do) returns at once. An exception of the work is rethrown here once the
        /// window has closed.
        /// </summary>
        public static void CompleteExecution(BackgroundWorker worker)
        {
            CompleteExecution(worker, null);
        }

        /// <summary>
        /// Runs the action on a worker thread and waits for it. A null message shows the default
        /// "please wait" text.
        /// </summary>
        public static void CompleteExecution(Action action, string message)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => action();
            CompleteExecution(worker, message);
        }

        private static void CompleteExecution(BackgroundWorker worker, string message)
        {
            if (worker == null)
            {
                return;
            }

            using (var form = new Form
            {
                Text = Application.ProductName,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                ControlBox = false,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent,
                ClientSize = new Size(300, 70)
            })
            {
                var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 2, Padding = new Padding(8) };
                layout.Controls.Add(new Label { Text = message ?? CommonTranslation.PleaseWait(), AutoSize = true }, 0, 0);
                layout.Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Fill }, 0, 1);
                form.Controls.Add(layout);

                // Completion may be reported on another thread, so the window is closed through
                // its own thread; work that ends before the window shows is caught when it shows.
                Exception error = null;
                RunWorkerCompletedEventHandler onCompleted = (sender, e) =>
                {
                    error = e.Error;
                    if (form.IsHandleCreated)
                    {
                        form.BeginInvoke(new Action(form.Close));
                    }
                };
                worker.RunWorkerCompleted += onCompleted;
                form.Shown += (sender, e) =>
                {
                    if (!worker.IsBusy)
                    {
                        form.Close();
                    }
                };
                try
                {
                    if (!worker.IsBusy)
                    {
                        worker.RunWorkerAsync();
                    }
                    form.ShowDialog();
                }
                finally
                {
                    worker.RunWorkerCompleted -= onCompleted;
                }
                if (error != null)
                {
                    ExceptionDispatchInfo.Capture(error).Throw();
                }
            }
        }
    }
}
