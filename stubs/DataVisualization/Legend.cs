// Stands in for the framework's System.Windows.Forms.DataVisualization chart assembly, which Mono ships
// only as a skeleton that throws. The legend and the chart's border skin.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Lists the enabled series shown in legends, in rows along the bottom of the chart.
    /// </summary>
    public class Legend
    {
        public Legend()
        {
            Name = "";
            Position = new ElementPosition();
        }

        public string Name { get; set; }
        public StringAlignment Alignment { get; set; }
        public Docking Docking { get; set; }
        public Color BackColor { get; set; }
        /// <summary>
        /// Auto places the legend along the bottom and shrinks the areas above it.
        /// </summary>
        public ElementPosition Position { get; private set; }
    }

    public class BorderSkin
    {
        public ChartDashStyle BorderDashStyle { get; set; }
    }
}
