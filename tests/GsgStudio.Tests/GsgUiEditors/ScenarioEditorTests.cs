using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using global::GsgUi.Editors.ScenarioEditor;
using global::GsgUi.Editors.ScenarioEditor.Tabs.CommonControls;
using GsgStudio.Tests.GsgUi;
using WelleVia.Editors.Scenario;
using Xunit;

namespace GsgStudio.Tests.GsgUiEditors
{
    [Collection(GsgUiStateCollection.Name)]
    public class ScenarioEditorTests
    {
        [Fact]
        public void DurationSetInTheGeneralTabIsSavedAndShownInThePanel()
        {
            EditorTestSetup.Prepare();
            string path = EditorTestSetup.TempPath(".scen");
            var written = new ScenParamsManager();
            written.Duration.Hours = 2;
            written.Temperature.Value = 25;
            Assert.True(written.Save(path));

            var editor = new FormScenarioEditor();
            editor.Show();
            Assert.True(editor.Open(path));
            var hours = EditorTestSetup.Find<NumericUpDown>(editor, "numericDurHours");
            Assert.Equal(2, hours.Value);
            Assert.False(editor.IsModified());

            hours.Value = 5;
            Assert.True(editor.IsModified());
            Assert.True(editor.Save());
            string panel = EditorTestSetup.Find<RichTextBox>(editor, "textScenario").Text;
            editor.Close();

            var read = new ScenParamsManager();
            read.Load(path);
            File.Delete(path);
            Assert.Equal(5, read.Duration.Hours);
            Assert.Equal(25, read.Temperature.Value);
            // The side panel shows the text that was saved.
            Assert.Equal(read.Serialize().Replace("\r\n", "\n"), panel.Replace("\r\n", "\n"));
        }

        [Fact]
        public void PanelShowsATrajectoryFileNameWithBackslashesAndBracesWhole()
        {
            EditorTestSetup.Prepare();
            string path = EditorTestSetup.TempPath(".scen");
            var written = new ScenParamsManager();
            written.TrajUser.ParamType = ScenTraj.Filename;
            written.TrajUser.FileName = @"C:\traj\{a}.nmea";
            Assert.True(written.Save(path));

            var editor = new FormScenarioEditor();
            editor.Show();
            Assert.True(editor.Open(path));
            string panel = EditorTestSetup.Find<RichTextBox>(editor, "textScenario").Text;
            editor.Close();
            File.Delete(path);

            Assert.Contains(@"UserTrajectory C:\traj\{a}.nmea", panel);
        }

        [Fact]
        public void NavigationFileDeletedInTheFilesDialogIsGoneFromTheSavedScenario()
        {
            EditorTestSetup.Prepare();
            string path = EditorTestSetup.TempPath(".scen");
            var written = new ScenParamsManager();
            written.Navdata.ParamType = ScenNavData.Filename;
            written.Navdata.Files = "brdc0010.24n,brdc0010.24g";
            Assert.True(written.Save(path));

            var editor = new FormScenarioEditor();
            editor.Show();
            Assert.True(editor.Open(path));
            var tabs = EditorTestSetup.Find<TabControl>(editor, "tabControl");
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(page => page.Controls.Find("buttonNavdataEdit", true).Length > 0);
            // Files > Edit: select the GLONASS file in the tree, "<< Delete", OK.
            EditorTestSetup.AnswerDialog<Form>(dialog =>
            {
                var tree = EditorTestSetup.Find<EphemerisFilesView>(dialog, "tvFiles");
                tree.SelectedNode = tree.Nodes.Find("brdc0010.24g", true)[0];
                EditorTestSetup.Find<Button>(dialog, "buttonRemove").PerformClick();
                EditorTestSetup.Find<Button>(dialog, "buttonOk").PerformClick();
            }, "FormScenFiles");
            EditorTestSetup.Find<Button>(editor, "buttonNavdataEdit").PerformClick();
            Assert.True(editor.Save());
            editor.Close();

            var read = new ScenParamsManager();
            read.Load(path);
            File.Delete(path);
            Assert.Equal("brdc0010.24n", read.Navdata.Files);
        }

        [Fact]
        public void NavigationTabShowsTheNavigationDataGroupWhole()
        {
            EditorTestSetup.Prepare();
            var editor = new FormScenarioEditor();
            editor.Show();
            var page = SelectTabOf(editor, "groupBoxNavdata");
            // In a window of the editor's own size the group of Files > Edit lies within the tab.
            Assert.True(Shows(page, EditorTestSetup.Find<GroupBox>(editor, "groupBoxNavdata")));
            editor.Close();
        }

        [Fact]
        public void SignalsTabShowsTheInterferenceAndMultipathListsWhole()
        {
            EditorTestSetup.Prepare();
            var editor = new FormScenarioEditor();
            editor.Show();
            var page = SelectTabOf(editor, "propGridInt");
            foreach (var name in new[] { "propGridInt", "propGridMps" })
            {
                var grid = EditorTestSetup.Find<PropertyGrid>(editor, name);
                Assert.True(Shows(grid.Parent, grid), name);
                Assert.True(Shows(page, grid.Parent), name);
            }
            editor.Close();
        }

        [Fact]
        public void SignalsTabShowsTheGnssSignalsBelowTheirCaption()
        {
            EditorTestSetup.Prepare();
            var editor = new FormScenarioEditor();
            editor.Show();
            SelectTabOf(editor, "signalsGroupBox");
            var group = EditorTestSetup.Find<GroupBox>(editor, "signalsGroupBox");
            var gps = EditorTestSetup.Find<Control>(editor, "signalsGpsCount");
            Assert.True(group.DisplayRectangle.Contains(group.RectangleToClient(gps.RectangleToScreen(gps.ClientRectangle))));
            editor.Close();
        }

        [Fact]
        public void DurationFieldTakesTheFocusOfAClickAndItsWholeTextIsSelected()
        {
            EditorTestSetup.Prepare();
            var editor = new FormScenarioEditor();
            editor.Show();
            var hours = EditorTestSetup.Find<NumericUpDown>(editor, "numericDurHours");
            // A click focuses the field's text box, as Mono does (it raised Enter over and over).
            hours.Controls.OfType<TextBox>().Single().Focus();
            Assert.True(hours.ContainsFocus);
            Assert.Equal(hours.Text.Length, hours.Controls.OfType<TextBox>().Single().SelectionLength);
            editor.Close();
        }

        [Fact]
        public void MinutesTypedIntoTheDurationAreSaved()
        {
            EditorTestSetup.Prepare();
            string path = EditorTestSetup.TempPath(".scen");
            Assert.True(new ScenParamsManager().Save(path));
            var editor = new FormScenarioEditor();
            editor.Show();
            Assert.True(editor.Open(path));
            // Click in Minutes, type 7 over the selected 0, then click in Hours.
            var minutes = EditorTestSetup.Find<NumericUpDown>(editor, "numericDurMinutes").Controls.OfType<TextBox>().Single();
            minutes.Focus();
            minutes.Text = "7";
            EditorTestSetup.Find<NumericUpDown>(editor, "numericDurHours").Controls.OfType<TextBox>().Single().Focus();
            Assert.True(editor.Save());
            editor.Close();

            var read = new ScenParamsManager();
            read.Load(path);
            File.Delete(path);
            Assert.Equal(7, read.Duration.Minutes);
        }

        [Fact]
        public void ModifiedEditorLeftUnsavedOnExitIsAskedOnceAndTheExitGoesOn()
        {
            EditorTestSetup.Prepare();
            var frame = new Form { IsMdiContainer = true };
            frame.Show();
            var editor = new FormScenarioEditor { MdiParent = frame };
            editor.Show();
            EditorTestSetup.Find<NumericUpDown>(editor, "numericDurHours").Value = 3;
            // View > Language calls Application.Exit. Mono's closes the main frame, whose editor
            // is asked to save ("No"), then asks every form it listed, the closed editor too.
            EditorTestSetup.AnswerDialog<Form>(box => Buttons(box).Single(b => b.Text == "No").PerformClick(), "MessageBoxForm");
            frame.Close();
            Assert.True(editor.IsDisposed);
            var cancel = typeof(Form).GetMethod("FireClosingEvents", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(editor, new object[] { CloseReason.ApplicationExitCall, false });
            Assert.Equal(false, cancel);
        }

        private static IEnumerable<Button> Buttons(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Buttons(c))).OfType<Button>();
        }

        private static TabPage SelectTabOf(FormScenarioEditor editor, string name)
        {
            var tabs = EditorTestSetup.Find<TabControl>(editor, "tabControl");
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(page => page.Controls.Find(name, true).Length > 0);
            return tabs.SelectedTab;
        }

        /// <summary>
        /// Whether control lies whole within the client area of area.
        /// </summary>
        private static bool Shows(Control area, Control control)
        {
            return area.ClientRectangle.Contains(area.RectangleToClient(control.RectangleToScreen(control.ClientRectangle)));
        }
    }
}
