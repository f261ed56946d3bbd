using System.Windows.Forms;
using GsgStudio.Tests.WelleViaRemote;
using GsgUi.Remote.DevConsole;
using TalriTiaAppControls.Shell;
using WelleVia.Utils.Settings;
using Xunit;

namespace GsgStudio.Tests.GsgUiRemote
{
    [Collection(RemoteTestCollection.Name)]
    public class ConsoleTests
    {
        [Fact]
        public void ConsoleConnectsToTheEmulatorAndPrintsItsIdentity()
        {
            using (var utils = new WindowTestUtils())
            using (var form = new FormConsole())
            {
                AppSettings.General.AutoconnectToLastUnit.Value = 0;
                form.Show();
                var shell = WindowTestUtils.Find<AcShell>(form, "shell");
                var screen = (RichTextBox)shell.Controls[0];

                shell.ExecuteCommand("connect TCPIP0::127.0.0.1::INSTR");
                Assert.True(WindowTestUtils.PumpUntil(() => !shell.IsBusy && form.Text.Contains("GSG-Emu")));
                shell.ExecuteCommand("query *IDN?");
                Assert.True(WindowTestUtils.PumpUntil(() => !shell.IsBusy));

                string answer = screen.Text.Substring(screen.Text.LastIndexOf("query *IDN?"));
                Assert.Contains("OBNEVEL,GSG-Emu,1234567", answer);
                // The automatic error-queue check follows the query.
                Assert.Contains("No errors", answer);
            }
        }
    }
}
