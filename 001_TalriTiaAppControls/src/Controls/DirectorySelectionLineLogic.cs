/*
 * Binds a text box and a browse button into an input line for picking a directory. The base class
 * receives both controls. This class supplies the folder dialog opened by the button and treats
 * typed text as the path itself. The folder chosen last is kept in InitialDir, so each later
 * browse opens there.
 */
using System.Windows.Forms;

namespace TalriTiaAppControls.Controls
{
    public class DirectorySelectionLineLogic : AbstractSelectionLineLogic
    {
        public DirectorySelectionLineLogic(TextBox filePathTextBox, Button fileSelectionButton)
            : base(filePathTextBox, fileSelectionButton)
        {
        }

        /// <summary>
        /// Builds the default text box and icon button, adds them as one labelled row of the given
        /// FieldTupleControl, and wraps the same two controls in a new logic object.
        /// </summary>
        public static DirectorySelectionLineLogic CreateInFieldTupleControl(FieldTupleControl control, string label)
        {
            var textBox = CreateDefaultTextBox();
            var button = CreateDefaultButton(Properties.Resources.fileOpenIcon);

            control.AddControl(label, textBox, button);

            return new DirectorySelectionLineLogic(textBox, button);
        }

        /// <summary>
        /// Initial browse location.
        /// </summary>
        public string InitialDir { get; set; }

        /// <summary>
        /// Value in the input line.
        /// </summary>
        public string DirPath
        {
            // An unset selection reads as an empty string rather than null.
            get { return SelectedObj == null ? "" : (string) SelectedObj; }
            set { SelectedObj = value; }
        }

        protected override object ProcessBrowseButton()
        {
            // Before any folder has been chosen, the dialog starts at the path in the line. After
            // a choice, InitialDir wins and the current text no longer steers it.
            using (var fd = new FolderBrowserDialog
            {
                SelectedPath = InitialDir != null ? InitialDir : DirPath
            })
            {
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    InitialDir = fd.SelectedPath;
                    return fd.SelectedPath;
                }
            }

            // Null means the dialog was closed without OK.
            return null;
        }

        /// <summary>
        /// Typed text needs no conversion: the string is the selected object.
        /// </summary>
        protected override object GetObjectByText(string text)
        {
            return text;
        }
    }
}
