using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppControls.Shell.Commands;
using TalriTiaAppControls.Translation;

namespace TalriTiaAppControls.Shell
{
    /// <summary>
    /// Command line control: the user types a command after the prompt and presses Enter; the
    /// command registered under its first word runs on a worker thread with the rest of the line
    /// as arguments, and the prompt returns when it ends. Up/Down walk the history, Tab completes
    /// a command name and Ctrl+Z cancels the running command.
    /// </summary>
    public class AcShell : UserControl
    {
        #region Fields

        private readonly RichTextBox textBox;
        private readonly ShellOutput output;
        private readonly ShellKeyboard keyboard = new ShellKeyboard();
        private readonly Dictionary<string, AcShellCmdAbstract> commands = new Dictionary<string, AcShellCmdAbstract>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> history = new List<string>();
        /// <summary>
        /// Position in the history while walking it; history.Count means past the newest entry.
        /// </summary>
        private int historyPosition;
        private volatile AcShellCmdAbstract runningCommand;

        #endregion

        public AcShell()
        {
            textBox = new RichTextBox4
            {
                Dock = DockStyle.Fill,
                BackColor = Color.Black,
                ForeColor = Color.White,
                Font = new Font(FontFamily.GenericMonospace, 10f),
                DetectUrls = false
            };
            Controls.Add(textBox);
            output = new ShellOutput(textBox);

            textBox.KeyDown += (sender, e) => keyboard.OnShellKeyDown(textBox.SelectionStart, textBox.SelectionLength, textBox.Text, e);
            keyboard.CommandExecute += () => ExecuteCommand(output.GetCommand());
            keyboard.CommandTerminate += Cancel;
            keyboard.CommandHistory += OnCommandHistory;
            keyboard.CommandHome += e => output.SetSelectionToHome(e.Shift);
            keyboard.CommandTabComplete += OnCommandTabComplete;
        }

        /// <summary>
        /// True while a command runs; typing is blocked then, except Ctrl+Z.
        /// </summary>
        public bool IsBusy
        {
            get { return runningCommand != null; }
        }

        /// <summary>
        /// Registers the command under its name (any letter case); a command of the same name is
        /// replaced.
        /// </summary>
        public void AddCommand(AcShellCmdAbstract command)
        {
            commands[command.GetName()] = command;
        }

        /// <summary>
        /// Runs the command line as if typed after the prompt: the first word names the command
        /// and the rest is its arguments. An empty line only prompts again; an unknown name is
        /// reported as an error. Ignored while another command runs.
        /// </summary>
        public void ExecuteCommand(string commandLine)
        {
            if (IsBusy)
            {
                return;
            }
            output.PrintCommand(commandLine);
            output.PrintLine(string.Empty);

            commandLine = commandLine.Trim();
            if (commandLine.Length == 0)
            {
                output.PrintPrompt();
                return;
            }
            AddToHistory(commandLine);

            int nameEnd = commandLine.IndexOf(' ');
            string name = nameEnd < 0 ? commandLine : commandLine.Substring(0, nameEnd);
            string arguments = nameEnd < 0 ? string.Empty : commandLine.Substring(nameEnd + 1).Trim();
            AcShellCmdAbstract command;
            if (!commands.TryGetValue(name, out command))
            {
                output.PrintError(string.Format(AppControlsTranslation.ShellUnknownCommand(), name));
                output.PrintPrompt();
                return;
            }

            runningCommand = command;
            command.ResetCancel();
            keyboard.Enabled = false;
            new Thread(() => RunCommand(command, arguments)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Asks the running command to stop.
        /// </summary>
        public void Cancel()
        {
            var command = runningCommand;
            if (command != null)
            {
                command.Cancel();
            }
        }

        /// <summary>
        /// Clears the screen; when no command runs the prompt is shown again at once.
        /// </summary>
        public void Clear()
        {
            output.Clear();
            if (!IsBusy)
            {
                output.PrintPrompt();
            }
        }

        public void ClearHistory()
        {
            history.Clear();
            historyPosition = 0;
        }

        private void RunCommand(AcShellCmdAbstract command, string arguments)
        {
            try
            {
                try
                {
                    command.Execute(arguments, output);
                }
                catch (Exception ex)
                {
                    output.PrintError(ex);
                }
                BeginInvoke(new Action(OnCommandFinished));
            }
            catch (Exception)
            {
                // The shell was closed while the command ran; there is nowhere left to write.
            }
        }

        private void OnCommandFinished()
        {
            runningCommand = null;
            keyboard.Enabled = true;
            output.PrintPrompt();
        }

        /// <summary>
        /// A repeat of the newest entry is not stored twice.
        /// </summary>
        private void AddToHistory(string commandLine)
        {
            if (history.Count == 0 || history[history.Count - 1] != commandLine)
            {
                history.Add(commandLine);
            }
            historyPosition = history.Count;
        }

        private void OnCommandHistory(bool next)
        {
            if (history.Count == 0)
            {
                return;
            }
            historyPosition = next ? Math.Min(historyPosition + 1, history.Count) : Math.Max(historyPosition - 1, 0);
            output.PrintCommand(historyPosition < history.Count ? history[historyPosition] : string.Empty);
        }

        /// <summary>
        /// Completes the name when exactly one command starts with the typed text.
        /// </summary>
        private void OnCommandTabComplete(string command)
        {
            var matches = commands.Keys.Where(name => name.StartsWith(command.Trim(), StringComparison.OrdinalIgnoreCase)).ToList();
            if (matches.Count == 1)
            {
                output.PrintCommand(matches[0] + " ");
            }
        }
    }
}
