using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppControls.Translation;
using TalriTiaAppUtilities.ObnevelLog;

namespace TalriTiaAppControls.Forms
{
    /// <summary>
    /// Shows the application log: what its files hold when the window opens, then each new
    /// message as it is logged, until the window closes.
    /// </summary>
    public class FormAppLog : Form
    {
        private readonly LogTextBox logTextBox;
        private Logger log;

        public FormAppLog()
        {
            Text = AppControlsTranslation.TitleLog();
            Size = new Size(800, 500);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;

            logTextBox = new LogTextBox
            {
                Dock = DockStyle.Fill,
                Font = new Font(FontFamily.GenericMonospace, 9f)
            };
            Controls.Add(logTextBox);
        }

        /// <inheritdoc />
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            log = Log.Current;
            if (log == null)
            {
                return;
            }
            foreach (var target in log.Targets.Where(target => !string.IsNullOrEmpty(target.FileName)))
            {
                logTextBox.AppendText(target.GetContents());
            }
            log.AddTarget(logTextBox);
        }

        /// <inheritdoc />
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (log != null)
            {
                log.RemoveTarget(logTextBox);
            }
            base.OnFormClosed(e);
        }
    }
}
