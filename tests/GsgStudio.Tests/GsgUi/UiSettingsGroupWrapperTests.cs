using System.IO;
using System.Windows.Forms;
using global::GsgUi.Utils.Settings;
using TalriTiaAppControls.Controls;
using WelleVia.Utils.Settings;
using Xunit;

namespace GsgStudio.Tests.GsgUi
{
    [Collection(GsgUiStateCollection.Name)]
    public class UiSettingsGroupWrapperTests
    {
        private class PanelUi
        {
            [UiConfigParam] public readonly CheckBox Enabled = new CheckBox();
            [UiConfigParam("Count")] private readonly NumericCtrl countControl = new NumericCtrl();
            public readonly CheckBox NotSaved = new CheckBox();
            public readonly UiSettingsGroupWrapper Settings = new UiSettingsGroupWrapper("TestPanel");

            public PanelUi()
            {
                countControl.SetIntRange(0, 100);
                Settings.AddControlSettingsAutomatically(this);
            }

            public NumericCtrl Count => countControl;
        }

        [Fact]
        public void MarkedFieldsAreSavedWithTheSettingsAndRestored()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".properties");
            AppSettings.Load(path);
            var saved = new PanelUi();
            saved.Enabled.Checked = true;
            saved.Count.IntValue = 7;
            saved.NotSaved.Checked = true;
            AppSettings.SaveSettingGroup(saved.Settings.SettingsGroup);
            Assert.True(AppSettings.Save(path));

            AppSettings.Load(path);
            var restored = new PanelUi();
            AppSettings.LoadSettingGroup(restored.Settings.SettingsGroup);
            string text = File.ReadAllText(path);
            File.Delete(path);

            Assert.True(restored.Enabled.Checked);
            Assert.Equal(7, restored.Count.IntValue);
            Assert.False(restored.NotSaved.Checked);
            Assert.Contains("TestPanel.Count=7", text);
        }
    }
}
