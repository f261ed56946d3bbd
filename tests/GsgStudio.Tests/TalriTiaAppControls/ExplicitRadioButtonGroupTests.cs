using System.Linq;
using System.Windows.Forms;
using global::GsgUi.Remote.Receiver;
using TalriTiaAppControls.Controls;
using WelleVia.Remote.Receiver;
using GsgStudio.Tests.GsgUiEditors;
using GsgStudio.Tests.GsgUiTrajectory;
using Xunit;

namespace GsgStudio.Tests.TalriTiaAppControls
{
    public class ExplicitRadioButtonGroupTests
    {
        [Fact]
        public void ClickedColdStartMethodIsTakenByTheReceiverDialog()
        {
            EditorTestSetup.Prepare();
            // As the receivers list edits a receiver: a port, and the script method with no script.
            // The dialog checks its fields after each change has been handled.
            using (var form = new ReceiverConfigForm())
            {
                form.SetReceiverConfig(new ReceiverConfig { Name = "Bench", NmeaPort = "COM7" });
                form.Show();
                Application.DoEvents();
                var ok = (Button)form.Controls.Find("buttonOK", true).Single();
                Assert.False(ok.Enabled);

                // Under Mono, PerformClick goes through OnClick as a click does: the button checks
                // itself before its Click is raised.
                TrajectoryTestSetup.Descendants(form).OfType<AdvancedRadioButton>().Single(b => b.Text.StartsWith("Manual")).PerformClick();
                Application.DoEvents();
                Assert.True(ok.Enabled);
            }
        }
    }
}
