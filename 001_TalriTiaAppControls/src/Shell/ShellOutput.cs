/*
 * Owns the RichTextBox used as a shell console: it writes a "> " prompt at the start of the last
 * line, appends plain or coloured output, and reads or replaces the command typed after the
 * prompt. When called from a thread other than the box's, each public method that touches the box
 * re-calls itself through Invoke, so worker threads can write output. GetCommandStart assumes the
 * prompt begins the last line, which PrintPrompt keeps true by adding a line break first when
 * needed. ShellKeyboard uses the same static method to decide which keys may edit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalriTiaAppControls.Shell
{
    #region Internal classes

    internal class ShellOutput : IAcShellOutput
    {
        #region Fields
        
        private const string Prompt = "> ";
        public RichTextBox TxtBox { get; private set; }

        #endregion

        public ShellOutput(RichTextBox textBox)
        {
            TxtBox = textBox;
            // With WordWrap off, a displayed line is a text line, so the index from
            // GetLineFromCharIndex also indexes Lines in SetSelectionToHome.
            TxtBox.ScrollBars = RichTextBoxScrollBars.Both;
            TxtBox.WordWrap = false;
            PrintPrompt();
        }

        /// <summary>
        /// Start of the last line plus the prompt width. Example: "abc\n&gt; ls" gives 3 + 1 + 2 =
        /// 6; an empty text gives -1 + 1 + 2 = 2.
        /// </summary>
        public static int GetCommandStart(string text)
        {
            int lineStart = text.LastIndexOf('\n') + 1;
            return lineStart + Prompt.Length;
        }

        public int GetCommandStart()
        {
            // The method group resolves to the parameterless overload, so the call is repeated on
            // the UI thread.
            return (TxtBox.InvokeRequired)
                ? (int) TxtBox.Invoke(new Func<int>(GetCommandStart))
                : GetCommandStart(TxtBox.Text);
        }

        public string GetCommand()
        {
            if (TxtBox.InvokeRequired)
                return (string) TxtBox.Invoke(new Func<string>(GetCommand));
            int start = GetCommandStart(TxtBox.Text);
            // When only the prompt (or less) is present, this returns an empty string rather than
            // throwing from Substring.
            return start < TxtBox.Text.Length ? TxtBox.Text.Substring(start) : String.Empty;
        }

        public void SetSelectionToHome(bool select)
        {
            if (TxtBox.InvokeRequired) {
                TxtBox.Invoke(new Action<bool>(SetSelectionToHome), select);
            } else {
                // Example: line "> abc" starting at 0 with the caret at 5 puts the caret at 2, and
                // select gives length 3. Math.Max keeps the length at 0 when the caret was inside
                // the prompt.
                int selPos = TxtBox.SelectionStart;
                int lineStart = TxtBox.GetFirstCharIndexOfCurrentLine();
                int line = TxtBox.GetLineFromCharIndex(lineStart);
                if (TxtBox.Lines[line].StartsWith(Prompt))
                    lineStart += Prompt.Length;
                TxtBox.SelectionStart = lineStart;
                TxtBox.SelectionLength = select ? Math.Max(0, selPos - TxtBox.SelectionStart) : 0;
            }
        }

        public void PrintCommand(string command)
        {
            if (TxtBox.InvokeRequired) {
                TxtBox.Invoke(new Action<string>(PrintCommand), command);
            } else {
                // Same position as GetCommandStart; everything after the prompt is replaced by the
                // command, for example a recalled history entry.
                int start = TxtBox.Text.LastIndexOf('\n') + 1 + Prompt.Length;
                TxtBox.SelectionStart = start;
                TxtBox.SelectionLength = TxtBox.Text.Length - start;
                TxtBox.SelectedText = command;

                // Collapsing the selection and moving the caret to the end leaves it ready for
                // typing.
                TxtBox.SelectionLength = 0;
                TxtBox.SelectionStart = TxtBox.Text.Length;
            }
        }

        public void Clear()
        {
            if (TxtBox.InvokeRequired) {
                TxtBox.Invoke(new Action(Clear));
            } else {
                // The box is left empty with no prompt until PrintPrompt runs.
                TxtBox.Text = String.Empty;
            }
        }

        public void Print(string text, Color color)
        {
            AppendText(text, color, false);
        }

        public void Print(string text)
        {
            // The White argument is not used: useDefColor makes AppendText take the box's
            // ForeColor.
            AppendText(text, Color.White, true);
        }

        public void PrintLine(string text)
        {
            Print(text + Environment.NewLine);
        }

        public void PrintError(string error)
        {
            Print(error + Environment.NewLine, Color.Red);
        }

        public void PrintError(Exception e)
        {
            // Keeps the message and the start of the trace. The loop advances over up to six line
            // breaks, and the cut is made before the last one found. A trace with no line break
            // after its first character contributes nothing.
            string trace = e.StackTrace ?? String.Empty;
            int pos = 0;
            for (int n = 0; n <= 5; n++) {
                int nextPos = trace.IndexOf("\n", pos + 1);
                if (nextPos > 0) {
                    pos = nextPos;
                }
            }
            PrintError(e.Message + Environment.NewLine + trace.Substring(0, pos));
        }

        public void PrintPrompt()
        {
            if (TxtBox.InvokeRequired) {
                TxtBox.Invoke(new Action(PrintPrompt));
            } else {
                // A line break is added only when the text does not already end with one, so the
                // prompt always begins a line.
                if (TxtBox.Text.Length == 0 || TxtBox.Text.EndsWith("\n"))
                    Print(Prompt);
                else
                    Print(Environment.NewLine + Prompt);
            }
        }
        
        private void AppendText(string text, Color color, bool useDefColor)
        {
            if (TxtBox.InvokeRequired) {
                TxtBox.Invoke(new Action<string, Color, bool>(AppendText), text, color, useDefColor);
            } else {
                // Output always goes to the end of the text, whatever the caret position; the
                // caret stays at the end afterwards.
                int start = TxtBox.Text.Length;
                TxtBox.AppendText(text);
                if (useDefColor)
                    color = TxtBox.ForeColor;
                if (!TxtBox.ForeColor.Equals(color)) {
                    SetColor(start, TxtBox.Text.Length - start, color);
                }
                // Resetting the zero-length selection at the end to ForeColor makes later typed
                // text use the default colour, not the colour of the last output.
                SetColor(TxtBox.Text.Length, 0, TxtBox.ForeColor);
            }
        }

        private void SetColor(int start, int length, Color color)
        {
            TxtBox.SelectionStart = start;
            TxtBox.SelectionLength = length;
            TxtBox.SelectionColor = color;
        }
    }

    #endregion
}
