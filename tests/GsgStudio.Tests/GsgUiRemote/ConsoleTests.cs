using System.Linq;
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

        [Fact]
        public void LoopGoesOnReportingErrorsAfterTheUnitIsLostUntilItIsCancelled()
        {
            using (var utils = new WindowTestUtils())
            using (var instrument = new LoopbackScpiInstrument())
            {
                // The unit at a raw address, not the emulator.
                EmulatorSetup.Use(false);
                using (var form = new FormConsole())
                {
                    AppSettings.General.AutoconnectToLastUnit.Value = 0;
                    form.Show();
                    var shell = WindowTestUtils.Find<AcShell>(form, "shell");
                    var screen = (RichTextBox)shell.Controls[0];
                    shell.ExecuteCommand("connect RAW::127.0.0.1");
                    Assert.True(WindowTestUtils.PumpUntil(() => !shell.IsBusy && form.Text.Contains("GSG-64")));

                    shell.ExecuteCommand("loop 100 *IDN?");
                    instrument.HangUp();
                    int lost = screen.Text.Length;
                    Assert.True(WindowTestUtils.PumpUntil(() => screen.Text.Substring(lost).Split('\n').Count(line => line == "*IDN?") >= 5));
                    shell.Cancel();
                    Assert.True(WindowTestUtils.PumpUntil(() => !shell.IsBusy));
                }
            }
        }
    }
}
