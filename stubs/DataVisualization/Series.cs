// Stands in for the framework's System.Windows.Forms.DataVisualization chart assembly, which Mono ships
// only as a skeleton that throws. A series: its points and how they are drawn.
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Series
    {
        private readonly Dictionary<string, string> customProperties = new Dictionary<string, string>();
        private bool enabled = true;

        /// <summary>
        /// The chart whose Series holds this one; it is redrawn when the points change.
        /// </summary>
        internal Chart Chart;

        public Series()
        {
            Points = new DataPointCollection(this);
            Name = "";
            ChartArea = "";
            Legend = "";
            LegendText = "";
            BorderWidth = 1;
            BorderDashStyle = ChartDashStyle.Solid;
            MarkerSize = 5;
            YValuesPerPoint = 1;
            IsVisibleInLegend = true;
        }

        public Series(string name) : this()
        {
            Name = name;
        }

        public string Name { get; set; }
        public SeriesChartType ChartType { get; set; }
        public ChartValueType XValueType { get; set; }
        /// <summary>
        /// Empty means a colour from the chart's palette.
        /// </summary>
        public Color Color { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; }
        /// <summary>
        /// Legend label; empty shows the series name.
        /// </summary>
        public string LegendText { get; set; }
        public string Legend { get; set; }
        public bool IsVisibleInLegend { get; set; }
        /// <summary>
        /// Name of the chart area to draw in; a name no area has means the first area.
        /// </summary>
        public string ChartArea { get; set; }
        public int YValuesPerPoint { get; set; }
        /// <summary>
        /// Properties of the chart's DataSource items that Chart.DataBind reads for X and (comma separated) Y.
        /// </summary>
        public string XValueMember { get; set; }
        public string YValueMembers { get; set; }
        public DataPointCollection Points { get; private set; }

        /// <summary>
        /// A disabled series is neither drawn nor listed in the legend.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                Chart?.Changed();
            }
        }

        /// <summary>
        /// Custom drawing property (e.g. "PolarDrawingStyle", "MaxPixelPointWidth"); null when unset.
        /// </summary>
        public string this[string name]
        {
            get
            {
                string value;
                return customProperties.TryGetValue(name, out value) ? value : null;
            }
            set { customProperties[name] = value; }
        }

        public void SetCustomProperty(string name, string propertyValue)
        {
            this[name] = propertyValue;
        }
    }
}
