using System.Windows.Forms;
using TalriTiaAppUtilities.ObnevelLog;

namespace TalriTiaAppControls.Controls
{
    /// <summary>
    /// TextBox based ILogTarget class. It highlights text with different colors 
    /// depending on log level.
    /// </summary>
    public class LogTextBox : TextBox, ILogTarget
    {
        /// <summary>
        /// All writing, reading and clearing is delegated to this target, which writes back into
        /// this box.
        /// </summary>
        private readonly TextBoxTarget target;

        public LogTextBox()
        {
            target = new TextBoxTarget()
            {
                TargetTextBox = this
            };

            // Applies the target's standard setup to this box.
            TextBoxTarget.SetupTextBox(this);
        }

        /// <inheritdoc />
        public void Write(LogMessage message)
        {
            target.Write(message);
        }

        /// <inheritdoc />
        public string GetContents()
        {
            return target.GetContents();
        }

        /// <inheritdoc />
        public void ClearContents()
        {
            target.ClearContents();
        }

        public string FileName => target.FileName;
    }
}
