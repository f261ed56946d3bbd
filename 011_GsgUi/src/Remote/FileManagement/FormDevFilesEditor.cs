using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppUtilities.Translation;
using GsgUi.Common;

namespace GsgUi.Remote.FileManagement
{
    /// <summary>
    /// Edits the text of a device file. The dialog ends with Yes when the text is to be saved back
    /// to the device; GetContents then gives the edited text.
    /// </summary>
    public class FormDevFilesEditor : FormBase
    {
        private readonly TextBox textBox;
        private readonly Button buttonSave;
        /// <summary>
        /// The file used bare line feeds; they are given back so on saving.
        /// </summary>
        private readonly bool lineFeedsOnly;

        public FormDevFilesEditor(string filePath, string content) : base(true)
        {
            content = content ?? string.Empty;
            lineFeedsOnly = content.Contains("\n") && !content.Contains("\r\n");
            textBox = new TextBox
            {
                Name = "textBox",
                Dock = DockStyle.Fill,
                Multiline = true,
                AcceptsTab = true,
                ScrollBars = ScrollBars.Both,
                WordWrap = false,
                Font = new Font(FontFamily.GenericMonospace, 9f),
                // Device files may use bare line feeds, which a text box shows only as CR LF.
                Text = lineFeedsOnly ? content.Replace("\n", "\r\n") : content
            };

            // Saving is offered only once the text has been changed.
            buttonSave = new Button { Name = "buttonSave", Text = CommonTranslation.MenuItemSave(), DialogResult = DialogResult.Yes, Enabled = false };
            var buttonCancel = new Button { Text = CommonTranslation.Cancel(), DialogResult = DialogResult.Cancel };
            textBox.TextChanged += (o, e) => buttonSave.Enabled = true;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { buttonCancel, buttonSave });

            Controls.Add(textBox);
            Controls.Add(buttons);
            CancelButton = buttonCancel;
            Text = filePath;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(700, 500);
        }

        public string GetContents()
        {
            return lineFeedsOnly ? textBox.Text.Replace("\r\n", "\n") : textBox.Text;
        }
    }
}
