using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalriTiaAppControls.Controls
{
    /// <summary>
    /// Binds a text box and a browse button to a selected object. Typed text is turned into the
    /// object by GetObjectByText; the button asks ProcessBrowseButton for one. The text box always
    /// shows the selected object's text.
    /// </summary>
    public abstract class AbstractSelectionLineLogic
    {
        protected readonly TextBox textBox;
        protected readonly Button button;

        private object selectedObj;
        /// <summary>
        /// Set while the text box is written from the selection, so that text is not read back.
        /// </summary>
        private bool updatingText;

        /// <summary>
        /// Raised whenever the selection is set, typed or browsed.
        /// </summary>
        public event EventHandler SelectionChanged;

        protected AbstractSelectionLineLogic(TextBox textBox, Button button)
        {
            this.textBox = textBox;
            this.button = button;

            textBox.TextChanged += OnTextChanged;
            button.Click += (sender, e) => ShowBrowseDialog();
        }

        /// <summary>
        /// Text box that stretches over its column.
        /// </summary>
        public static TextBox CreateDefaultTextBox()
        {
            return new TextBox { Anchor = AnchorStyles.Left | AnchorStyles.Right };
        }

        /// <summary>
        /// Square image button of the size used beside the text boxes.
        /// </summary>
        public static Button CreateDefaultButton(Image image)
        {
            return new Button
            {
                Image = image,
                Size = new Size(30, 28),
                MinimumSize = new Size(28, 28),
                Anchor = AnchorStyles.None,
                UseVisualStyleBackColor = true
            };
        }

        /// <summary>
        /// The selection; null when nothing (or nothing valid) is selected. Setting it shows its
        /// text in the text box.
        /// </summary>
        public object SelectedObj
        {
            get { return selectedObj; }
            set
            {
                selectedObj = value;
                updatingText = true;
                try
                {
                    textBox.Text = value == null ? string.Empty : value.ToString();
                }
                finally
                {
                    updatingText = false;
                }
                OnSelectionChanged();
            }
        }

        /// <summary>
        /// Text currently in the text box, whether or not it is a valid selection.
        /// </summary>
        public string CurrentText
        {
            get { return textBox.Text; }
        }

        /// <summary>
        /// The control that stands for the line, e.g. for tool tips or hiding its row.
        /// </summary>
        public Control MainControl
        {
            get { return textBox; }
        }

        public bool Enabled
        {
            get { return textBox.Enabled; }
            set
            {
                textBox.Enabled = value;
                button.Enabled = value;
            }
        }

        public void Clear()
        {
            SelectedObj = null;
        }

        /// <summary>
        /// Shows the browse dialog; a cancelled dialog (null result) keeps the selection.
        /// </summary>
        public void ShowBrowseDialog()
        {
            var obj = ProcessBrowseButton();
            if (obj != null)
            {
                SelectedObj = obj;
            }
        }

        /// <summary>
        /// Shows the dialog of the browse button; returns the chosen object, or null if cancelled.
        /// </summary>
        protected abstract object ProcessBrowseButton();

        /// <summary>
        /// Turns typed text into the selected object; null when the text selects nothing.
        /// </summary>
        protected abstract object GetObjectByText(string text);

        private void OnTextChanged(object sender, EventArgs e)
        {
            if (updatingText)
            {
                return;
            }
            selectedObj = GetObjectByText(textBox.Text);
            OnSelectionChanged();
        }

        private void OnSelectionChanged()
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
