// Stands in for the framework's System.Windows.Forms.DataVisualization chart assembly, which Mono ships
// only as a skeleton that throws. An axis with its grid, labels, strip lines and zoomed view.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Axis
    {
        internal ChartArea Area;

        public Axis()
        {
            MajorGrid = new Grid();
            MinorGrid = new Grid { Enabled = false };
            MajorTickMark = new TickMark();
            MinorTickMark = new TickMark { Enabled = false };
            LabelStyle = new LabelStyle();
            ScrollBar = new AxisScrollBar();
            ScaleView = new AxisScaleView(this);
            StripLines = new ChartElementCollection<StripLine>(Changed);
            CustomLabels = new ChartElementCollection<CustomLabel>(Changed);
            Minimum = double.NaN;
            Maximum = double.NaN;
            IsStartedFromZero = true;
            IsLabelAutoFit = true;
            LineColor = Color.Black;
            Title = "";
        }

        /// <summary>
        /// NaN (the default) leaves the limit to the data.
        /// </summary>
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        /// <summary>
        /// A value axis with automatic limits takes in 0.
        /// </summary>
        public bool IsStartedFromZero { get; set; }
        /// <summary>
        /// Spacing of grid lines and labels; 0 is automatic. In seconds on a time axis when IntervalType is Seconds.
        /// </summary>
        public double Interval { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        /// <summary>
        /// VariableCount fits the number of labels to the axis length, FixedCount keeps about five.
        /// </summary>
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public string Title { get; set; }
        public Font TitleFont { get; set; }
        public Color LineColor { get; set; }
        public bool IsLabelAutoFit { get; set; }
        public LabelAutoFitStyles LabelAutoFitStyle { get; set; }
        public Grid MajorGrid { get; private set; }
        public Grid MinorGrid { get; private set; }
        public TickMark MajorTickMark { get; private set; }
        public TickMark MinorTickMark { get; private set; }
        public LabelStyle LabelStyle { get; private set; }
        public AxisScrollBar ScrollBar { get; private set; }
        public AxisScaleView ScaleView { get; private set; }
        public ChartElementCollection<StripLine> StripLines { get; private set; }
        /// <summary>
        /// When present, these texts are shown instead of the value labels.
        /// </summary>
        public ChartElementCollection<CustomLabel> CustomLabels { get; private set; }

        internal bool IsRounded { get; private set; }

        /// <summary>
        /// Automatic limits are rounded out to whole label intervals.
        /// </summary>
        public void RoundAxisValues()
        {
            IsRounded = true;
        }

        internal void Changed()
        {
            Area?.Chart?.Changed();
        }
    }

    public class Grid
    {
        public Grid()
        {
            Enabled = true;
            LineColor = Color.Black;
            LineDashStyle = ChartDashStyle.Solid;
        }

        public bool Enabled { get; set; }
        public Color LineColor { get; set; }
        public ChartDashStyle LineDashStyle { get; set; }
    }

    public class TickMark : Grid
    {
        public TickMarkStyle TickMarkStyle { get; set; }
    }

    public class LabelStyle
    {
        public LabelStyle()
        {
            Enabled = true;
            IsEndLabelVisible = true;
            Format = "";
        }

        public bool Enabled { get; set; }
        /// <summary>
        /// .NET format string; on a time axis it formats the DateTime.
        /// </summary>
        public string Format { get; set; }
        public bool IsEndLabelVisible { get; set; }
        public double Interval { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
    }

    public class AxisScrollBar
    {
        public ScrollBarButtonStyles ButtonStyle { get; set; }
        public Color BackColor { get; set; }
        public Color ButtonColor { get; set; }
    }

    /// <summary>
    /// The zoomed range of an axis, set by a mouse selection.
    /// </summary>
    public class AxisScaleView
    {
        private readonly Axis axis;

        internal AxisScaleView(Axis axis)
        {
            this.axis = axis;
            MinSize = double.NaN;
            ViewMinimum = double.NaN;
            ViewMaximum = double.NaN;
        }

        /// <summary>
        /// Narrowest zoom, in axis units; NaN is no limit.
        /// </summary>
        public double MinSize { get; set; }
        public double SmallScrollMinSize { get; set; }
        public DateTimeIntervalType SmallScrollMinSizeType { get; set; }
        public DateTimeIntervalType SmallScrollSizeType { get; set; }

        internal double ViewMinimum { get; private set; }
        internal double ViewMaximum { get; private set; }
        internal bool IsZoomed { get { return !double.IsNaN(ViewMinimum); } }

        internal void Zoom(double from, double to)
        {
            double min = Math.Min(from, to);
            double max = Math.Max(from, to);
            if (max - min < MinSize)
            {
                double middle = (min + max) / 2;
                min = middle - MinSize / 2;
                max = middle + MinSize / 2;
            }
            ViewMinimum = min;
            ViewMaximum = max;
            axis.Changed();
        }

        /// <summary>
        /// Back to the full range.
        /// </summary>
        public void ZoomReset()
        {
            ViewMinimum = double.NaN;
            ViewMaximum = double.NaN;
            axis.Changed();
        }
    }

    /// <summary>
    /// A band (or, with width 0, a line drawn with the border) across the plot at IntervalOffset,
    /// repeated every Interval when that is above 0.
    /// </summary>
    public class StripLine
    {
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public double StripWidth { get; set; }
        public DateTimeIntervalType StripWidthType { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
    }

    /// <summary>
    /// A text shown centred between two axis positions.
    /// </summary>
    public class CustomLabel
    {
        public CustomLabel(double fromPosition, double toPosition, string text, int rowIndex, LabelMarkStyle markStyle)
        {
            FromPosition = fromPosition;
            ToPosition = toPosition;
            Text = text;
            RowIndex = rowIndex;
            LabelMark = markStyle;
        }

        public double FromPosition { get; set; }
        public double ToPosition { get; set; }
        public string Text { get; set; }
        public int RowIndex { get; set; }
        public LabelMarkStyle LabelMark { get; set; }
    }
}
