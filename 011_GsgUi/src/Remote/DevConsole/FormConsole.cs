using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppControls.Shell;
using TalriTiaAppControls.Shell.Commands;
using TalriTiaAppUtilities.Translation;
using WelleVia.Remote;
using WelleVia.Remote.DevConsole;
using WelleVia.Utils.Settings;
using GsgUi.Common;
using GsgUi.Remote.DevConsole.Commands;
using GsgUi.Remote.DevConsole.Commands.Shell;
using GsgUi.Translation;

namespace GsgUi.Remote.DevConsole
{
    /// <summary>
    /// Command line to a unit: the shell runs the console commands over the console manager's
    /// device. On opening it connects to the active connection when autoconnect is on.
    /// </summary>
    public class FormConsole : FormBase
    {
        private readonly ConsoleManager consoleManager = new ConsoleManager();
        private readonly AcShell shell;
        private readonly ToolStripButton buttonAutoCheckErrors;

        public FormConsole() : base(true)
        {
            shell = new AcShell { Name = "shell", Dock = DockStyle.Fill };

            var device = consoleManager.Device;
            var commands = new List<AcShellCmdAbstract>
            {
                new CmdConnect(this, device),
                new CmdDisconnect(this, device),
                new CmdQuery(device),
                new CmdWrite(device),
                new CmdRead(device),
                new CmdLoop(device),
                new CmdErr(device),
                new CmdCls(shell),
                new CmdClh(shell),
            };
            // The list command reads the list when it runs, so it names itself too.
            commands.Add(new CmdList(commands));
            foreach (var command in commands)
                shell.AddCommand(command);

            // The switch is shared by every console window and kept in the settings.
            CmdErr.NeedAutoCheckErrorQueue = AppSettings.Console.AutoCheckErrorQueue.Value > 0;
            buttonAutoCheckErrors = new ToolStripButton(GsgUiTranslation.MenuConsoleAutoCheckErrorQueue())
            {
                CheckOnClick = true,
                Checked = CmdErr.NeedAutoCheckErrorQueue
            };
            buttonAutoCheckErrors.CheckedChanged += (o, e) =>
            {
                CmdErr.NeedAutoCheckErrorQueue = buttonAutoCheckErrors.Checked;
                AppSettings.Console.AutoCheckErrorQueue.Value = buttonAutoCheckErrors.Checked ? 1 : 0;
            };
            var buttonClear = new ToolStripButton(CommonTranslation.Clear());
            buttonClear.Click += (o, e) => shell.Clear();

            var toolStrip = new ToolStrip();
            toolStrip.Items.AddRange(new ToolStripItem[] { buttonAutoCheckErrors, buttonClear });

            Controls.Add(shell);
            Controls.Add(toolStrip);
            Text = GsgUiTranslation.TitleConsole();
            ClientSize = new Size(800, 500);
            Shown += OnShown;
            FormClosing += OnFormClosing;
        }

        /// <summary>
        /// Safe from the commands' worker thread.
        /// </summary>
        public void SetTitle(string title)
        {
            if (InvokeRequired)
                BeginInvoke(new Action<string>(SetTitle), title);
            else
                Text = title;
        }

        private void OnShown(object sender, EventArgs e)
        {
            // Clearing shows the first prompt.
            shell.Clear();
            shell.Focus();

            // Zero turns autoconnect off, as in the file manager.
            if (AppSettings.General.AutoconnectToLastUnit.Value <= 0)
                return;
            var connection = RemoteClassFactory.GetConnectionManager().GetActiveConnection();
            if (connection != null)
                shell.ExecuteCommand(CmdConnect.CmdName + " " + connection.GetAddress());
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // A running command (e.g. loop) is stopped before the device goes away under it.
            shell.Cancel();
            consoleManager.Device.Disconnect();
        }
    }
}
