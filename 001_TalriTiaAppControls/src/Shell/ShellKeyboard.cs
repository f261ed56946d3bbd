/*
 * Filters key presses for a console-style RichTextBox so that only the command after the prompt on
 * the last line can be edited, and turns special keys into events. OnShellKeyDown receives the
 * caret position, selection length, full text and the KeyEventArgs, then dispatches by KeyCode to
 * a handler from the table built in the constructor. Each handler decides through Suppress whether
 * the box may still process the key. The command position comes from ShellOutput.GetCommandStart,
 * so the rules here depend on the prompt layout that ShellOutput writes. Ctrl+Z raises
 * CommandTerminate even while Enabled is false, and every other key is blocked then.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalriTiaAppControls.Shell
{
    #region Internal classes

    internal class ShellKeyboard
    {
        #region Delegates

        public delegate void ExecuteEventHandler();
        /// <summary>
        /// next is true for the Down key and false for Up.
        /// </summary>
        public delegate void HistoryEventHandler(bool next);
        public delegate void HomeEventHandler(KeyEventArgs e);
        /// <summary>
        /// Signature shared by every entry in the handler table; it carries the same arguments that
        /// OnShellKeyDown receives.
        /// </summary>
        private delegate void KeyEventHandler(int selStart, int selLen, string text, KeyEventArgs e);
        public delegate void TabCompleteEventHandler(string command);
        public delegate void TerminateEventHandler();

        #endregion
        
        #region Events
        
        public event ExecuteEventHandler CommandExecute;
        public event TerminateEventHandler CommandTerminate;
        public event TabCompleteEventHandler CommandTabComplete;
        public event HistoryEventHandler CommandHistory;
        public event HomeEventHandler CommandHome;

        #endregion

        public bool Enabled { get; set; }
        /// <summary>
        /// Keyed by KeyCode, which carries no modifier bits, so A and Ctrl+A reach the same
        /// handler, and that handler checks e.Control itself.
        /// </summary>
        private readonly Dictionary<Keys, KeyEventHandler> _keyHandlers = new Dictionary<Keys, KeyEventHandler>();

        public ShellKeyboard()
        {
            _keyHandlers.Add(Keys.Up, OnKeyUp);
            _keyHandlers.Add(Keys.Down, OnKeyDown);
            _keyHandlers.Add(Keys.Back, OnKeyBack);
            _keyHandlers.Add(Keys.Delete, OnKeyDelete);
            _keyHandlers.Add(Keys.Return, OnKeyReturn);
            _keyHandlers.Add(Keys.Home, OnKeyHome);
            _keyHandlers.Add(Keys.Tab, OnKeyTab);
            _keyHandlers.Add(Keys.A, OnKeyA);
            _keyHandlers.Add(Keys.C, OnKeyC);
            _keyHandlers.Add(Keys.V, OnKeyV);
            _keyHandlers.Add(Keys.Insert, OnKeyIns);
            // Left, Right and End get empty handlers so they never reach the fallback in
            // OnShellKeyDown that blocks keys before the command start; the caret can then move
            // freely over earlier output.
            _keyHandlers.Add(Keys.Left, (int param0, int param1, string param2, KeyEventArgs param3) => { });
            _keyHandlers.Add(Keys.Right, (int param0, int param1, string param2, KeyEventArgs param3) => { });
            _keyHandlers.Add(Keys.End, (int param0, int param1, string param2, KeyEventArgs param3) => { });

            Enabled = true;
        }

        public void OnShellKeyDown(int selStart, int selLen, string text, KeyEventArgs e)
        {
            // Checked before Enabled, so a running command can still be stopped while input is
            // disabled.
            if (e.KeyCode == Keys.Z && e.Control)
            {
                Suppress(true, e);
                CommandTerminate?.Invoke();
            }
            else if (Enabled)
            {
                if (_keyHandlers.ContainsKey(e.KeyCode))
                {
                    _keyHandlers[e.KeyCode](selStart, selLen, text, e);
                }
                else
                {
                    // Fallback for unlisted keys such as letters and digits: allowed only at or
                    // after the command start. Example: text "out\n> ls" gives start 6, so a caret
                    // at 2 inside "out" is blocked and a caret at 7 types normally.
                    Suppress(selStart < ShellOutput.GetCommandStart(text), e);
                }
            }
            else
            {
                Suppress(!Enabled, e);
            }
        }

        /// <summary>
        /// Setting SuppressKeyPress as well stops the following KeyPress from inserting a
        /// character; passing false clears both flags.
        /// </summary>
        private static void Suppress(bool suppress, KeyEventArgs e)
        {
            e.Handled = suppress;
            e.SuppressKeyPress = suppress;
        }

        private void OnKeyUp(int selStart, int selLen, string text, KeyEventArgs e)
        {
            int start = ShellOutput.GetCommandStart(text);
            // Inside the command line Up recalls history instead of moving the caret; above it,
            // the box moves the caret normally.
            if (selStart >= start)
                CommandHistory?.Invoke(false);
            Suppress(selStart >= start, e);
        }

        private void OnKeyDown(int selStart, int selLen, string text, KeyEventArgs e)
        {
            int start = ShellOutput.GetCommandStart(text);
            if (selStart >= start)
                CommandHistory?.Invoke(true);
            Suppress(selStart >= start, e);
        }

        private void OnKeyBack(int selStart, int selLen, string text, KeyEventArgs e)
        {
            int start = ShellOutput.GetCommandStart(text);
            // With no selection, Backspace deletes the character before the caret, so a caret
            // exactly at the command start would eat the prompt's space. Example: start 6,
            // selStart 6, selLen 0 gives start 7, and 6 < 7 blocks the key. With a selection
            // starting at 6, only the selection is deleted and the key is allowed.
            if (selLen == 0)
                start++;
            Suppress(selStart < start, e);
        }
        
        private void OnKeyDelete(int selStart, int len, string text, KeyEventArgs e)
        {
            // Delete removes the character after the caret, so unlike Backspace a caret exactly at
            // the command start is allowed.
            Suppress(selStart < ShellOutput.GetCommandStart(text), e);
        }

        private void OnKeyReturn(int selStart, int len, string text, KeyEventArgs e)
        {
            int start = ShellOutput.GetCommandStart(text);
            // Always suppressed so no line break enters the box; the execute event is raised only
            // from inside the command line.
            if (selStart >= start)
                CommandExecute?.Invoke();
            Suppress(true, e);
        }

        private void OnKeyTab(int selStart, int selLen, string text, KeyEventArgs e)
        {
            int start = ShellOutput.GetCommandStart(text);
            // The caret must be strictly past the command start. The whole command text is passed,
            // not only the part before the caret.
            if (selStart > start)
                CommandTabComplete?.Invoke(text.Substring(ShellOutput.GetCommandStart(text)));
            Suppress(true, e);
        }

        private void OnKeyHome(int selStart, int selLen, string text, KeyEventArgs e)
        {
            // Subscribers get the KeyEventArgs so they can read modifiers such as Shift; the box's
            // own Home movement is always suppressed.
            CommandHome?.Invoke(e);
            Suppress(true, e);
        }

        private void OnKeyA(int selStart, int selLen, string text, KeyEventArgs e)
        {
            // Outside the command line only the Ctrl form (select all, copy) passes and the plain
            // letter is blocked; inside, nothing is set and the letter types.
            if (selStart < ShellOutput.GetCommandStart(text))
                Suppress(!e.Control, e);
        }

        private void OnKeyC(int selStart, int selLen, string text, KeyEventArgs e)
        {
            if (selStart < ShellOutput.GetCommandStart(text))
                Suppress(!e.Control, e);
        }

        private void OnKeyV(int selStart, int selLen, string text, KeyEventArgs e)
        {
            // Blocks both V and Ctrl+V when the caret is before the command start.
            if (selStart < ShellOutput.GetCommandStart(text))
            {
                Suppress(true, e); //disable pasting outside the command line
            }
            // The clipboard is trimmed even when the paste itself was suppressed above.
            if (e.Control)
            {
                AdjustClipboard();
            }
        }

        private void OnKeyIns(int selStart, int selLen, string text, KeyEventArgs e)
        {
            /*
             * | CTRL | SHIFT | Function |
             * |  1   |   0   | copy     |
             * |  0   |   1   | paste    |
             * |  1   |   1   | cut      |
            */
            if (selStart < ShellOutput.GetCommandStart(text))
            {
                // With Shift set, the clipboard is trimmed whether or not Ctrl is also held, so
                // cut and paste both pass through it.
                Suppress(!e.Control, e); //allow only copying and cutting outside the command line
            }
            if (e.Shift)
            {
                AdjustClipboard();
            }
        }

        /// <summary>
        /// Cuts clipboard text to its first line so a paste cannot insert line breaks into the
        /// command. Example: "ls -l\r\nexit" is cut at the '\r' at index 5 and becomes "ls -l";
        /// text with no line break is kept whole.
        /// </summary>
        private static void AdjustClipboard()
        {
            IDataObject dataObj = Clipboard.GetDataObject();
            if (dataObj == null || !dataObj.GetDataPresent(DataFormats.Text)) return;
            var text = (string) dataObj.GetData(DataFormats.Text);
            if (string.IsNullOrEmpty(text)) return;
            int cmdLinePos = text.IndexOf("\r");
            if (cmdLinePos < 0)
                cmdLinePos = text.IndexOf("\n");
            if (cmdLinePos < 0)
                cmdLinePos = text.Length;
            // Cleared first, so when the text starts with a line break the clipboard is left
            // empty.
            Clipboard.Clear();
            string cmdLine = text.Substring(0, cmdLinePos);
            if (!string.IsNullOrEmpty(cmdLine))
            {
                Clipboard.SetText(cmdLine);
            }
        }
    }

    #endregion
}
