using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using GsgUi.Remote.DevConsole;
using TalriTiaAppControls.Shell;
using WelleVia.Utils.Security;
using WelleVia.Utils.Settings;
using Xunit;

namespace GsgStudio.Tests.DeviceTools
{
    [Collection(DeviceToolsCollection.Name)]
    public class ConsoleTests
    {
        private readonly UnitStub unit;

        public ConsoleTests(UnitStub unit)
        {
            this.unit = unit;
        }

        /// <summary>
        /// Runs a console command and gives what it printed, pumping messages meanwhile.
        /// </summary>
        private static string Run(AcShell shell, string command)
        {
            var screen = (RichTextBox)shell.Controls[0];
            int start = screen.TextLength;
            shell.ExecuteCommand(command);
            var watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10), command);
            }
            while (shell.IsBusy);
            Application.DoEvents();
            return screen.Text.Substring(Math.Min(start, screen.TextLength));
        }

        [Fact]
        public void ConsoleQueriesIdentityAndTheErrorQueue()
        {
            SecurityManager.SetRegistrationRequired(false);
            AppSettings.General.AutoconnectToLastUnit.Value = 0;
            AppSettings.Console.AutoCheckErrorQueue.Value = 1;
            using (var form = new FormConsole())
            {
                form.Show();
                var shell = (AcShell)form.Controls.Find("shell", true).Single();

                Assert.Contains("GSG-STUB", Run(shell, "connect " + unit.Resource));
                string identity = Run(shell, "query *IDN?");
                Assert.Contains("OBNEVEL,GSG-STUB,ST000001,V8.3.1,RP ECL UNR", identity);
                Assert.Contains("No errors", identity);
                // The unit queues an error for a header it doesn't know; the error query after the
                // write shows it.
                Assert.Contains("-113,\"Undefined header\"", Run(shell, "write SOUR:SCEN:BOGUS 1"));
                Assert.Contains("No errors", Run(shell, "err"));
                Run(shell, "disconnect");
            }
        }
    }
}
