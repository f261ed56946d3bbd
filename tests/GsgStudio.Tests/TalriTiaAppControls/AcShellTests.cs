using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using TalriTiaAppControls.Shell;
using TalriTiaAppControls.Shell.Commands;
using Xunit;

namespace GsgStudio.Tests.TalriTiaAppControls
{
    public class AcShellTests
    {
        private class EchoCommand : AcShellCmdAbstract
        {
            public override string GetName() { return "echo"; }
            public override string GetShortDetails() { return "prints its arguments"; }
            public override string GetLongDetails() { return GetShortDetails(); }

            public override bool Execute(string arguments, IAcShellOutput output)
            {
                output.PrintLine("<" + arguments + ">");
                return true;
            }
        }

        private static void WaitWhileBusy(AcShell shell)
        {
            var watch = Stopwatch.StartNew();
            while (shell.IsBusy && watch.Elapsed < TimeSpan.FromSeconds(10))
            {
                Application.DoEvents();
            }
            Assert.False(shell.IsBusy);
        }

        [Fact]
        public void ShiftHomeWithTheCaretInsideThePromptSelectsNothing()
        {
            using (var form = new Form())
            {
                var shell = new AcShell { Dock = DockStyle.Fill };
                form.Controls.Add(shell);
                form.Show();
                var box = (RichTextBox)shell.Controls[0];
                Assert.EndsWith("> ", box.Text);
                // The caret between the prompt's '>' and its space.
                box.SelectionStart = box.Text.Length - 1;

                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(box, new object[] { new KeyEventArgs(Keys.Home | Keys.Shift) });

                Assert.Equal(box.Text.Length, box.SelectionStart);
                Assert.Equal(0, box.SelectionLength);
            }
        }

        [Fact]
        public void ShellRunsARegisteredCommandAndReportsAnUnknownOne()
        {
            using (var form = new Form())
            {
                var shell = new AcShell { Dock = DockStyle.Fill };
                form.Controls.Add(shell);
                form.Show();
                shell.AddCommand(new EchoCommand());
                var box = (RichTextBox)shell.Controls[0];

                shell.ExecuteCommand("ECHO hello  world");
                WaitWhileBusy(shell);
                Assert.Contains("<hello  world>", box.Text);
                Assert.EndsWith("> ", box.Text);

                shell.ExecuteCommand("reboot now");
                Assert.False(shell.IsBusy);
                Assert.Contains("Unknown command: reboot", box.Text);
                Assert.EndsWith("> ", box.Text);
            }
        }
    }
}
