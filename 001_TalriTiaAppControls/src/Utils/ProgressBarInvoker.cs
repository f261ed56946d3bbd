using System;
using System.Windows.Forms;

namespace TalriTiaAppControls.Utils
{
    /// <summary>
    /// Passes progress reports of a task (range, then values) to a progress bar, from whatever
    /// thread they come: they are handed to the UI thread of the given control without waiting.
    /// </summary>
    public class ProgressBarInvoker
    {
        private readonly Control invoker;
        private readonly Action<int, int> init;
        private readonly Action<int> setValue;

        public ProgressBarInvoker(ProgressBar progressBar, Control invoker)
            : this(invoker,
                (min, max) => { progressBar.Minimum = min; progressBar.Maximum = Math.Max(min, max); progressBar.Value = min; },
                value => progressBar.Value = Math.Min(Math.Max(value, progressBar.Minimum), progressBar.Maximum))
        {
        }

        public ProgressBarInvoker(ToolStripProgressBar progressBar, Control invoker)
            : this(invoker,
                (min, max) => { progressBar.Minimum = min; progressBar.Maximum = Math.Max(min, max); progressBar.Value = min; },
                value => progressBar.Value = Math.Min(Math.Max(value, progressBar.Minimum), progressBar.Maximum))
        {
        }

        private ProgressBarInvoker(Control invoker, Action<int, int> init, Action<int> setValue)
        {
            this.invoker = invoker;
            this.init = init;
            this.setValue = setValue;
        }

        /// <summary>
        /// Sets the range and puts the bar at its start.
        /// </summary>
        public void OnInit(int min, int max)
        {
            Run(() => init(min, max));
        }

        /// <summary>
        /// Values outside the range are shown at its nearest end.
        /// </summary>
        public void OnValueChanged(int value)
        {
            Run(() => setValue(value));
        }

        private void Run(Action action)
        {
            if (invoker.InvokeRequired)
            {
                invoker.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
