using System.Linq;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using global::GsgUi.Editors.Calculator;
using GsgStudio.Tests.GsgUiEditors;
using Xunit;

namespace GsgStudio.Tests.GsgUiTrajectory
{
    public class CalculatorTests
    {
        /// <summary>
        /// The control in the given column of the row whose label has the text.
        /// </summary>
        private static Control Field(FieldTupleControl fields, string label, int column = 1, int rowOffset = 0)
        {
            var labelControl = TrajectoryTestSetup.Descendants(fields).OfType<Label>().Single(l => l.Text == label);
            var table = (TableLayoutPanel)labelControl.Parent;
            return table.GetControlFromPosition(column, table.GetRow(labelControl) + rowOffset);
        }

        [Fact]
        public void TimePanelIsAsWideAsItsRows()
        {
            TrajectoryTestSetup.Prepare();
            using (var form = new CalculatorForm())
            {
                form.Show();
                var gps = EditorTestSetup.Find<FieldTupleControl>(form, "gpsTimeFieldsControlLeft");
                var week = Field(gps, "Week (full)");
                Assert.InRange(week.Parent.PreferredSize.Width, 1, gps.Width);
                Assert.InRange(week.Right, week.Left + 1, gps.Width);
            }
        }

        [Fact]
        public void GpsWeekAndSecondsBecomeTheReferenceTime()
        {
            TrajectoryTestSetup.Prepare();
            using (var form = new CalculatorForm())
            {
                form.Show();
                var gps = EditorTestSetup.Find<FieldTupleControl>(form, "gpsTimeFieldsControlLeft");
                Field(gps, "Week (full)").Text = "2300";
                Field(gps, "Seconds of week").Text = "345600.5";
                // The button under the seconds sets week 2300 (from 2024-02-04) and 4 days 0.5 s.
                ((Button)Field(gps, "Seconds of week", 1, 1)).PerformClick();

                Assert.Equal("2024", Field(gps, "Year").Text);
                Assert.Equal("39", Field(gps, "Day of the year").Text);
                Assert.Equal(0.5.ToString(), Field(gps, "Seconds of the day").Text);
                Assert.Equal("252", Field(gps, "Week (mod 1024)").Text);
            }
        }
    }
}
