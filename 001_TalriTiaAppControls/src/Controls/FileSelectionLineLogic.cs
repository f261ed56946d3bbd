/*
 * Binds a text box and a browse button into an input line for picking a file. One instance opens
 * either an Open or a Save dialog, fixed by the constructor. The start folder comes from
 * InitialDir, or else from the folder of the path already in the line. After a successful pick,
 * the folder of the chosen file is stored back into InitialDir, so later browses reopen there.
 * Typed text is taken as the path unchanged.
 */
using System.Windows.Forms;

namespace TalriTiaAppControls.Controls
{
    public class FileSelectionLineLogic : AbstractSelectionLineLogic
    {
        public enum DialogMode
        {
            Open,
            Save
        }

        private readonly DialogMode dialogMode;
        /// <summary>
        /// One filter entry with an empty description and the pattern *.*, so all files are shown
        /// until Filter is set.
        /// </summary>
        private string filter = "|*.*";
        private string defaultExtension = "";

        public FileSelectionLineLogic(TextBox filePathTextBox, Button fileSelectionButton, DialogMode dialogMode)
            : base(filePathTextBox, fileSelectionButton)
        {
            this.dialogMode = dialogMode;
        }

        public static FileSelectionLineLogic CreateInFieldTupleControl(FieldTupleControl control, string label,
            DialogMode dialogMode)
        {
            var textBox = CreateDefaultTextBox();
            var button = CreateDefaultButton(Properties.Resources.fileOpenIcon);

            control.AddControl(label, textBox, button);

            return new FileSelectionLineLogic(textBox, button, dialogMode);
        }

        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        public string DefaultExtensionForSaveDialog
        {
            get { return defaultExtension; }
            set { defaultExtension = value; }
        }

        public bool OverwritePrompt { get; set; }

        public string InitialDir { get; set; }

        public string FilePath
        {
            get { return SelectedObj == null ? "" : (string) SelectedObj; }
            set { SelectedObj = value; }
        }

        /// <summary>
        /// Start folder rule: a non-blank InitialDir is used as is. Otherwise the folder of the
        /// current FilePath is used, so "C:\data\a.txt" gives "C:\data". With both blank, curDir
        /// stays null and the dialog keeps its own default folder.
        /// </summary>
        protected override object ProcessBrowseButton()
        {
            string curDir = null;
            if (string.IsNullOrWhiteSpace(InitialDir))
            {
                if (!string.IsNullOrWhiteSpace(FilePath))
                {
                    curDir = System.IO.Path.GetDirectoryName(FilePath);
                }
            }
            else
            {
                curDir = InitialDir;
            }

            if (dialogMode == DialogMode.Open)
            {
                using (var fd = new OpenFileDialog())
                {
                    fd.Filter = filter;
                    if (curDir != null)
                    {
                        fd.InitialDirectory = curDir;
                    }

                    if (fd.ShowDialog() == DialogResult.OK)
                    {
                        // The folder of the chosen file is stored, not the file, so the next
                        // browse starts beside it.
                        InitialDir = System.IO.Path.GetDirectoryName(fd.FileName);
                        return fd.FileName;
                    }
                }
            }
            else if (dialogMode == DialogMode.Save)
            {
                using (var fd = new SaveFileDialog())
                {
                    fd.Filter = Filter;

                    if (curDir != null)
                    {
                        fd.InitialDirectory = curDir;
                    }

                    // When the user types a name without an extension, DefaultExt is appended;
                    // with the default empty string nothing is added.
                    fd.AddExtension = true;
                    fd.DefaultExt = defaultExtension;
                    // The overwrite question is shown only if OverwritePrompt was set to true; its
                    // default is false.
                    fd.OverwritePrompt = OverwritePrompt;

                    if (fd.ShowDialog() == DialogResult.OK)
                    {
                        InitialDir = System.IO.Path.GetDirectoryName(fd.FileName);
                        return fd.FileName;
                    }
                }
            }

            // Null is returned when the dialog is cancelled.
            return null;
        }

        protected override object GetObjectByText(string text)
        {
            return text;
        }
    }
}
