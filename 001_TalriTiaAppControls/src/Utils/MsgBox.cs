using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppUtilities.Translation;

namespace TalriTiaAppControls.Utils
{
    /// <summary>
    /// Message boxes of the application: errors, warnings, information and questions, all with
    /// the product name as caption unless one is given. Exceptions are shown as their messages,
    /// after the registered exception converters have had a chance to make them readable.
    /// </summary>
    public static class MsgBox
    {
        private static readonly List<Func<Exception, Exception>> exceptionConverters = new List<Func<Exception, Exception>>();

        /// <summary>
        /// Registers a converter that turns an exception into a more readable one, or returns
        /// null to leave it alone. The first converter that answers wins.
        /// </summary>
        public static void AddExceptionConverter(Func<Exception, Exception> converter)
        {
            exceptionConverters.Add(converter);
        }

        private static Exception ConvertException(Exception e)
        {
            foreach (var converter in exceptionConverters)
            {
                var converted = converter(e);
                if (converted != null)
                {
                    return converted;
                }
            }
            return e;
        }

        /// <summary>
        /// The description (when given), then the message of the exception and of each inner
        /// exception, each converted first and each shown once. With singleLine the parts are
        /// joined with ": " and line breaks inside them become spaces, e.g. "Failed: Timeout";
        /// otherwise each part is a line of its own.
        /// </summary>
        public static string CombineExceptionWithDescription(Exception e, string description = null, bool singleLine = false)
        {
            var parts = new List<string>();
            if (!string.IsNullOrEmpty(description))
            {
                parts.Add(description);
            }
            for (var ex = e; ex != null; ex = ex.InnerException)
            {
                string message = ConvertException(ex).Message;
                if (singleLine)
                {
                    message = message.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
                }
                if (!string.IsNullOrEmpty(message) && !parts.Contains(message))
                {
                    parts.Add(message);
                }
            }
            return string.Join(singleLine ? ": " : Environment.NewLine, parts);
        }

        public static void Error(string text)
        {
            Error((IWin32Window)null, text);
        }

        public static void Error(IWin32Window owner, string text)
        {
            Show(owner, text, null, MessageBoxIcon.Error);
        }

        public static void Error(Exception e, string description)
        {
            Error(null, e, description);
        }

        public static void Error(IWin32Window owner, Exception e, string description = null)
        {
            Error(owner, CombineExceptionWithDescription(e, description));
        }

        public static void Warning(IWin32Window owner, string text)
        {
            Show(owner, text, null, MessageBoxIcon.Warning);
        }

        public static void Show(string text)
        {
            Show(null, text);
        }

        /// <summary>
        /// A null caption shows the product name.
        /// </summary>
        public static void Show(IWin32Window owner, string text, string caption = null, MessageBoxIcon icon = MessageBoxIcon.Information)
        {
            MessageBox.Show(owner, text, caption ?? Application.ProductName, MessageBoxButtons.OK, icon);
        }

        public static DialogResult AskYesNo(string title, string text)
        {
            return AskYesNo(null, title, text);
        }

        public static DialogResult AskYesNo(IWin32Window owner, string title, string text)
        {
            return MessageBox.Show(owner, text, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult AskYesNoCancel(IWin32Window owner, string title, string text)
        {
            return MessageBox.Show(owner, text, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public static DialogResult AskOkCancel(IWin32Window owner, string title, string text)
        {
            return MessageBox.Show(owner, text, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// OK/Cancel question with a check box under the text (e.g. "Don't show again"); the
        /// check box state is returned whichever button closed the dialog.
        /// </summary>
        public static DialogResult AskOkCancel(IWin32Window owner, string title, string text, string checkText, out bool isChecked)
        {
            using (var form = new Form
            {
                Text = title,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink
            })
            {
                var layout = new TableLayoutPanel { ColumnCount = 1, AutoSize = true, Padding = new Padding(10) };
                var check = new CheckBox { Text = checkText, AutoSize = true };
                var ok = new Button { Text = CommonTranslation.OK(), DialogResult = DialogResult.OK };
                var cancel = new Button { Text = CommonTranslation.Cancel(), DialogResult = DialogResult.Cancel };
                var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Anchor = AnchorStyles.Right };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                layout.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(450, 0), Margin = new Padding(3, 3, 3, 12) });
                layout.Controls.Add(check);
                layout.Controls.Add(buttons);
                form.Controls.Add(layout);
                form.AcceptButton = ok;
                form.CancelButton = cancel;

                var result = form.ShowDialog(owner);
                isChecked = check.Checked;
                return result;
            }
        }
    }
}
