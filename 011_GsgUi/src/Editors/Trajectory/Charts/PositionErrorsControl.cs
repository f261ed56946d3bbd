using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace GsgUi.Editors.Trajectory.Charts
{
    /// <summary>
    /// A chart filling the control, driven by its PositionErrorChartLogic: owners set the data
    /// source, mode and limits through ChartLogic.
    /// </summary>
    public class PositionErrorsControl : UserControl
    {
        private readonly Chart chart;

        public PositionErrorChartLogic ChartLogic { get; private set; }

        public PositionErrorsControl()
        {
            chart = new Chart { Dock = DockStyle.Fill, Name = "chart" };
            Controls.Add(chart);
            ChartLogic = new PositionErrorChartLogic(chart);
        }
    }
}
