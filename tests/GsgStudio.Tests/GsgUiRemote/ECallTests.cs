using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GsgStudio.Tests.DeviceTools;
using GsgStudio.Tests.WelleViaRemote;
using GsgUi.Remote.ECall;
using TalriTiaAppUtilities.ComPort;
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
        private static AllReceiversConfig LoadSavedSettings(string port)
        {
            var ports = new ComPortSettingsCollection();
            ports.SetPortSettings(port, new ComPortSettings());
            var receiver = new ReceiverConfig { Name = "Rx1", NmeaPort = port };
            receiver.ColdRestart.ReceiverScript = "";
            receiver.SetComPortSettingsGroup(ports);
            var receivers = new AllReceiversConfig();
            receivers.ConfigRoot.Receivers.Add(receiver);

            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "ECallTestEditor.ReceiverSelectionLogic=Rx1", "ECallTestEditor.TestECallStatic=1" });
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
    }
}
