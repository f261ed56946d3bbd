using System;
using System.Windows.Forms;
using global::GsgUi.Editors.Trajectory.GoogleMaps;
using GsgStudio.Tests.GsgUiEditors;
using Xunit;

namespace GsgStudio.Tests.GsgUiTrajectory
{
    /// <summary>
    /// The trajectory converter window as Tools > Trajectory converter shows it (a window of its own),
    /// laid out as .NET lays it out.
    /// </summary>
    public class TrajectoryConverterTests
    {
        private static void WithConverter(Action<GmUcConverter> check)
        {
            TrajectoryTestSetup.Prepare();
            using (var form = new GmUcConverter())
            {
                form.Show();
                Application.DoEvents();
                check(form);
                form.Close();
            }
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return EditorTestSetup.Find<T>(parent, name);
        }

        [Fact]
        public void SourceBoxHoldsItsOneRowSoTheWindowFitsTheScreen()
        {
            WithConverter(form =>
            {
                var box = Find<GroupBox>(form, "groupBoxInputTrajectory");
                Assert.InRange(box.Height, 1, 3 * Find<Button>(form, "buttonSrcPath").Height);
                Assert.InRange(form.Height, 1, 800);
            });
        }

        [Fact]
        public void PresetsLabelIsShownWhole()
        {
            WithConverter(form =>
            {
                var label = Find<Label>(form, "labelPresets");
                Assert.True(label.Width >= label.PreferredSize.Width, label.Width + " px");
            });
        }

        [Fact]
        public void ErrorTypeLabelStandsBeforeItsComboBox()
        {
            WithConverter(form =>
            {
                var label = Find<Label>(form, "labelDownsamplingErrorType");
                Assert.True(label.Right <= Find<ComboBox>(form, "comboBoxDownsamplingErrorType").Left);
            });
        }

        [Fact]
        public void SmoothingTabShowsEveryParameter()
        {
            WithConverter(form =>
            {
                Find<TabControl>(form, "tabControl1").SelectedTab = Find<TabPage>(form, "tabPageSmoothing");
                Application.DoEvents();
                var parameters = Find<TableLayoutPanel>(form, "tableLayoutPanelSmoothingParams");
                foreach (Control control in parameters.Controls)
                    Assert.True(control.Bottom <= parameters.Height, control.Name);
            });
        }

        [Fact]
        public void OtherSettingsTabShowsSpeedRightBelowAltitude()
        {
            WithConverter(form =>
            {
                Find<TabControl>(form, "tabControl1").SelectedTab = Find<TabPage>(form, "tabPageOtherSettings");
                Application.DoEvents();
                var altitude = Find<CheckBox>(form, "checkBoxAlt");
                Assert.InRange(Find<CheckBox>(form, "checkBoxSpeed").Top, altitude.Bottom, altitude.Bottom + altitude.Height);
            });
        }
    }
}
