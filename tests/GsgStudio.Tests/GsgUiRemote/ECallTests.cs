using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GsgStudio.Tests.DeviceTools;
using GsgStudio.Tests.WelleViaRemote;
using GsgUi.Remote.ECall;
using TalriTiaAppUtilities.ComPort;
using WelleVia.Remote;
using WelleVia.Remote.Connection;
using WelleVia.Remote.ECall;
using WelleVia.Remote.Receiver;
using WelleVia.Utils.Settings;
using Xunit;

namespace GsgStudio.Tests.GsgUiRemote
{
    [Collection(RemoteTestCollection.Name)]
    public class ECallTests
    {
        /// <summary>
        /// The settings as a restart reads them: the receivers list holds "Rx1" on the port, and
        /// the eCall window had it chosen with the static test. Gives the receivers list.
        /// </summary>
        private static AllReceiversConfig LoadSavedSettings(string port, params string[] more)
        {
            var ports = new ComPortSettingsCollection();
            ports.SetPortSettings(port, new ComPortSettings());
            var receiver = new ReceiverConfig { Name = "Rx1", NmeaPort = port };
            receiver.ColdRestart.ReceiverScript = "";
            receiver.SetComPortSettingsGroup(ports);
            var receivers = new AllReceiversConfig();
            receivers.ConfigRoot.Receivers.Add(receiver);

            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "ECallTestEditor.ReceiverSelectionLogic=Rx1", "ECallTestEditor.TestECallStatic=1" }.Concat(more));
            AppSettings.Load(file);
            AppSettings.Receivers.ReceiversConfigStringBase64Xml.Value = receivers.SaveToBase64XmlString();
            return receivers;
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// The Receiver drop-down, the one that offers "Other".
        /// </summary>
        private static ComboBox ReceiverCombo(Form form)
        {
            return All(form).OfType<ComboBox>().Single(c => c.Items.Cast<object>().Any(i => i.ToString() == "Other"));
        }

        [Fact]
        public void FirstECallWindowAfterARestartSelectsTheSavedReceiver()
        {
            // At the start no receiver is known until a window loads the settings.
            AllReceiversConfig.GlobalConfig.LoadFromXmlString(new AllReceiversConfig().SaveToXmlString());
            LoadSavedSettings("/dev/ttyUSB9");
            using (new WindowTestUtils())
            using (var form = new ECallTestEditor(ECallStandard.ECall))
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal("Rx1 (/dev/ttyUSB9)", ReceiverCombo(form).Text);
                form.Close();
            }
        }

        /// <summary>
        /// The receiver is the stand-in unit's pseudo-terminal; the unit is the program's emulator,
        /// which lacks the ECL option.
        /// </summary>
        [Fact]
        public void StartAgainstTheEmulatorShowsWhyItFailed()
        {
            using (var unit = new UnitStub())
            {
                AllReceiversConfig.GlobalConfig.LoadFromXmlString(LoadSavedSettings(unit.ReceiverPort).SaveToXmlString());
                using (var utils = new WindowTestUtils())
                using (var form = new ECallTestEditor(ECallStandard.ECall))
                {
                    form.Show();
                    Application.DoEvents();
                    WindowTestUtils.Find<Button>(form, "buttonStartStop").PerformClick();
                    Assert.Contains(utils.MessageBoxTexts, text => text.Contains("Failed to start test procedure")
                        && text.Contains("Option ECL (eCall scenarios) is required"));
                    form.Close();
                }
            }
        }

        /// <summary>
        /// Against the stand-in unit a run writes its header to the Status log; Mono's web
        /// browser shows nothing, so the lines show in a text box in its place.
        /// </summary>
        [Fact]
        public void RunAgainstTheUnitShowsItsLogInTheWindow()
        {
            using (var unit = new UnitStub())
            {
                AllReceiversConfig.GlobalConfig.LoadFromXmlString(LoadSavedSettings(unit.ReceiverPort,
                    "ECallTestEditor.ConnectionSelectionLogic=" + unit.Resource).SaveToXmlString());
                using (var utils = new WindowTestUtils())
                {
                    // The stand-in unit, known to the connection manager, instead of the emulator.
                    EmulatorSetup.Use(false);
                    RemoteClassFactory.UnInitialize();
                    RemoteClassFactory.Initialize();
                    RemoteClassFactory.GetConnectionManager().Add(new ConnectionInfo("unit", unit.Resource));
                    using (var form = new ECallTestEditor(ECallStandard.ECall))
                    {
                        form.Show();
                        Application.DoEvents();
                        var start = WindowTestUtils.Find<Button>(form, "buttonStartStop");
                        var log = WindowTestUtils.Find<TextBox>(form, "textBoxLog");
                        start.PerformClick();
                        // The run is going once the button offers Stop; the header is written by then.
                        Assert.True(WindowTestUtils.PumpUntil(() => start.Text == "Stop"), string.Join("|", utils.MessageBoxTexts));
                        Assert.True(log.Visible);
                        Assert.Contains("GSG unit ID: OBNEVEL,GSG-STUB", log.Text);
                        start.PerformClick();
                        Assert.Contains("Interrupted by user request", log.Text);
                        form.Close();
                    }
                }
            }
        }
    }
}
