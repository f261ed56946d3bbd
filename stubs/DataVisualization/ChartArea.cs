// Stands in for the framework's System.Windows.Forms.DataVisualization chart assembly, which Mono ships
// only as a skeleton that throws. A plotting area with its two axes, and element positions.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class ChartArea
    {
        private Axis axisX;
        private Axis axisY;

        /// <summary>
        /// The chart whose ChartAreas holds this one.
        /// </summary>
        internal Chart Chart;

        /// <summary>
        /// Where the area was last drawn and the axis ranges used; read to turn mouse selections into zooms.
        /// </summary>
        internal RectangleF PlotRectangle;
        internal double DrawnXMinimum, DrawnXMaximum, DrawnYMinimum, DrawnYMaximum;
        internal bool DrawnAsPolar;

        public ChartArea()
        {
            Name = "";
            AxisX = new Axis();
            AxisY = new Axis();
            CursorX = new Cursor();
            CursorY = new Cursor();
            Position = new ElementPosition();
            Visible = true;
            AlignWithChartArea = "";
        }

        public ChartArea(string name) : this()
        {
            Name = name;
        }

        public string Name { get; set; }
        public Color BackColor { get; set; }
        /// <summary>
        /// The plot border is drawn when its width is above 0 and its style is set.
        /// </summary>
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; }
        public Cursor CursorX { get; private set; }
        public Cursor CursorY { get; private set; }
        /// <summary>
        /// In percent of the chart; Auto shares the chart's height among the auto-placed areas.
        /// </summary>
        public ElementPosition Position { get; private set; }
        public bool Visible { get; set; }
        /// <summary>
        /// With Horizontal and PlotPosition, the plot takes the vertical extent of the named area's plot.
        /// </summary>
        public string AlignWithChartArea { get; set; }
        public AreaAlignmentOrientations AlignmentOrientation { get; set; }
        public AreaAlignmentStyles AlignmentStyle { get; set; }

        public Axis AxisX
        {
            get { return axisX; }
            set
            {
                axisX = value;
                value.Area = this;
            }
        }

        public Axis AxisY
        {
            get { return axisY; }
            set
            {
                axisY = value;
                value.Area = this;
            }
        }
    }

    /// <summary>
    /// Mouse selection on one axis: a drag over the plot zooms the axes whose cursor allows it.
    /// </summary>
    public class Cursor
    {
        public bool IsUserSelectionEnabled { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public double Interval { get; set; }
    }

    /// <summary>
    /// A rectangle in percent of the chart.
    /// </summary>
    public class ElementPosition
    {
        public ElementPosition()
        {
            Auto = true;
        }

        public bool Auto { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public float Bottom { get { return Y + Height; } }

        internal RectangleF ToRectangle(RectangleF chart)
        {
            return new RectangleF(chart.X + chart.Width * X / 100, chart.Y + chart.Height * Y / 100,
                chart.Width * Width / 100, chart.Height * Height / 100);
        }
    }
}
