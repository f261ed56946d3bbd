using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GsgStudio.Tests.DeviceTools;
using GsgStudio.Tests.Translation;
using GsgUi.Remote.Spoofing;
using TalriTiaAppControls.Controls;
using TalriTiaAppUtilities.Translation;
using WelleVia.Editors.Scenario;
using WelleVia.Remote;
using WelleVia.Remote.Connection;
using WelleVia.Remote.Device.Control;
using WelleVia.Remote.Device.Core;
using WelleVia.Utils.Security;
using Xunit;

namespace GsgStudio.Tests.GsgUiRemote
{
    /// <summary>
    /// Against the stand-in unit. The test sets the shared TranslationEngine.CurrentLanguage and puts
    /// English back at the end.
    /// </summary>
    [Collection(DeviceToolsCollection.Name)]
    public class SpoofingTestEditorTests
    {
        private readonly UnitStub unit;

        public SpoofingTestEditorTests(UnitStub unit)
        {
            this.unit = unit;
        }

        [Fact]
        public void SpoofingWindowInRussianAndFrenchHasNoEnglishText()
        {
            SecurityManager.SetRegistrationRequired(false);
            unit.SelectScenario("spoof.scen");
            var manager = RemoteClassFactory.GetConnectionManager();
            var connection = new ConnectionInfo("unit", unit.Resource);
            manager.Add(connection);
            manager.SetActiveConnection(unit.Resource);
            try
            {
                string[] english = Texts(SupportedLanguages.English);
                Assert.Contains(english, text => text.StartsWith("Spoofing: power -130 dBm"));
                foreach (var language in new ISupportedLanguage[] { SupportedLanguages.Russian, SupportedLanguages.French })
                {
                    string[] texts = Texts(language);
                    Assert.Equal(english.Length, texts.Length);
                    Assert.Empty(texts.Intersect(english));
                }
            }
            finally
            {
                LoadTranslations(SupportedLanguages.English);
                manager.Remove(connection);
            }
        }

        [Fact]
        public void StopWhileTheUnitStartsTheScenarioAnswersAtOnceAndSetsNothing()
        {
            SecurityManager.SetRegistrationRequired(false);
            // A second unit with no scenario loaded: it starts none, so the test waits for it.
            string root = Path.Combine(unit.Root, "second");
            string resource;
            Process second = UnitStub.StartUnit(root, "", out resource);
            var manager = RemoteClassFactory.GetConnectionManager();
            var connection = new ConnectionInfo("second", resource);
            manager.Add(connection);
            manager.SetActiveConnection(resource);
            var gsg = new GsgRealUnit(resource);
            try
            {
                gsg.Connect(3000);
                Func<Tuple<double, ClockModelParams>> settings = () =>
                {
                    ClockModelParams clock;
                    TimeSpan time;
                    double bias;
                    gsg.GetClockModel(out clock, out time, out bias);
                    return Tuple.Create(gsg.GetPower(), clock);
                };
                var before = settings();
                var form = new SpoofingTestEditor();
                form.Show();
                Controls(form).OfType<TimeSpanCtrl>().Single().Interval = TimeSpan.Zero;
                var button = WindowTestUtils.Find<Button>(form, "buttonStartStop");
                var log = WindowTestUtils.Find<TextBox>(form, "textBoxLog");
                // Stop, then Start again and close the window, each while the unit starts the scenario.
                foreach (bool close in new[] { false, true })
                {
                    button.PerformClick();
                    Assert.True(WindowTestUtils.PumpUntil(() => log.Lines.Length > 2), log.Text);
                    Thread.Sleep(500);
                    var watch = Stopwatch.StartNew();
                    if (close)
                        form.Close();
                    else
                        button.PerformClick();
                    Assert.InRange(watch.ElapsedMilliseconds, 0, 1000);
                    Assert.Equal(close ? CommonTranslation.Stop() : CommonTranslation.Start(), button.Text);
                }

                // The scenario starts: the stopped tests end without spoofing.
                Assert.True(new ScenParamsManager().Save(Path.Combine(root, "scenarios", "s.scen")));
                gsg.GsgUnit.WriteCommand("SOUR:SCEN:LOAD s.scen");
                gsg.RequestScenarioState(GsgUnit.State.ScenarioStarted, false, true);
                WindowTestUtils.PumpUntil(() => false, 3);
                Assert.Equal(before, settings());
            }
            finally
            {
                gsg.Disconnect();
                manager.Remove(connection);
                second.Kill();
                second.WaitForExit();
            }
        }

        /// <summary>
        /// Opens the window in the language given and runs a test on the unit; returns the
        /// window's title, labels, check boxes, button and log lines.
        /// </summary>
        private string[] Texts(ISupportedLanguage language)
        {
            LoadTranslations(language);
            unit.StopScenario();
            using (var form = new SpoofingTestEditor())
            {
                form.Show();
                Controls(form).OfType<TimeSpanCtrl>().Single().Interval = TimeSpan.Zero;
                var start = WindowTestUtils.Find<Button>(form, "buttonStartStop");
                var log = WindowTestUtils.Find<TextBox>(form, "textBoxLog");
                start.PerformClick();
                Assert.True(WindowTestUtils.PumpUntil(() => log.Lines.Length > 3), log.Text);
                var texts = new List<string> { form.Text, start.Text };
                start.PerformClick();
                Assert.True(WindowTestUtils.PumpUntil(() => log.Lines.Length > 4), log.Text);
                texts.AddRange(Controls(form).Where(c => c is Label || c is ButtonBase).Select(c => c.Text));
                // Each line starts with the time.
                texts.AddRange(log.Lines.Where(line => line.Length > 0).Select(line => line.Substring(9)));
                return texts.Where(text => text.Length > 0).ToArray();
            }
        }

        /// <summary>
        /// As the program after View > Language starts again: every translation module loads in the
        /// language set first.
        /// </summary>
        private static void LoadTranslations(ISupportedLanguage language)
        {
            TranslationEngine.CurrentLanguage = language;
            foreach (object[] row in TranslationFilesTests.Modules())
            {
                Type module = Type.GetType((string)row[0], true);
                module.BaseType.GetMethod("DoInitialize", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { module.Name });
            }
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }
    }
}
