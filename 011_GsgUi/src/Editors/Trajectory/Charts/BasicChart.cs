/*
 * A chart control that plots one or more step-line series against a date-time X axis, for example
 * trajectory values over time. Series are added in order by AddSeries, and every point method
 * takes a series id that is that series' position in chart.Series. Append, Insert, Update and
 * Remove each start a batch by suspending chart redraws, and UpdateAxesScale ends it: it
 * recomputes both axis ranges from the data and then resumes updates, so callers must call it
 * after changing points. Clear removes all series, so AddSeries is needed again before points can
 * be added.
 */
using TalriTiaAppUtilities.Units;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace GsgUi.Editors.Trajectory.Charts
{
    /// <summary>
    /// Simple C#-only chart.
    /// </summary>
    public partial class BasicChart : UserControl
    {
        /// <summary>
        /// Used as the initial Y label format and again whenever the final Y span is at least 1.
        /// </summary>
        private const string DefaultLabelFormat = "0.##";

        /// <summary>
        /// The single chart area built by the designer, cached in the constructor and used by every
        /// axis operation.
        /// </summary>
        private ChartArea chartArea;
        /// <summary>
        /// Earliest first-point X over all series, recomputed by UpdateTimeRange and reset to OLE
        /// Automation date 0 by ClearTimeAxis.
        /// </summary>
        private DateTime beginTime;
        /// <summary>
        /// Latest last-point X over all series, with the same lifecycle as beginTime.
        /// </summary>
        private DateTime endTime;

        /// <summary>
        /// True between the first point change of a batch and the ResumeUpdates call at the end of
        /// UpdateAxesScale, so the chart's suspend and resume calls stay paired one to one.
        /// </summary>
        private bool updatesSuspended;

        /// <summary>
        /// When true, UpdateAxesScale pins the Y minimum to 0 and adds no gap below it.
        /// </summary>
        public bool IsValueAxisStartingFromZero { get; set; }
        public bool IsTimeAxisStartingFromZero { get; set; }

        /// <summary>
        /// Chooses the X-range branch in UpdateAxesScale that keeps up to 10% headroom after the
        /// newest time, so the axis does not change on every appended point.
        /// </summary>
        public bool OptimizeForRealTimeUpdates { get; set; }

        /// <summary>
        /// Configures style for a chart.
        /// </summary>
        /// <param name="chart">Chart to configure.</param>
        public static void ConfigureChartStyle(Chart chart)
        {
            // smooth drawing
            chart.AntiAliasing = AntiAliasingStyles.All;
            // solid chart background
            chart.BackColor = Color.White;
            // Paired with the TopBottom gradient, the background fades from White at the top to
            // WhiteSmoke at the bottom.
            chart.BackSecondaryColor = Color.WhiteSmoke;
            // shade towards the bottom
            chart.BackGradientStyle = GradientStyle.TopBottom;
        }

        /// <summary>
        /// Configures style for axis scrollbar.
        /// </summary>
        /// <param name="scrollBar">Scrollbar to configure.</param>
        public static void ConfigureAsixScrollStyle(AxisScrollBar scrollBar)
        {
            // light-gray button with arrows
            scrollBar.ButtonStyle = ScrollBarButtonStyles.All;
            scrollBar.BackColor = Color.Transparent;
            scrollBar.ButtonColor = Color.WhiteSmoke;
        }

        /// <summary>
        /// Configures style for axis.
        /// </summary>
        /// <param name="axis">Axis to configure.</param>
        public static void ConfigureAsixStyle(Axis axis)
        {
            Color lineColor = Color.LightGray;

            axis.MajorGrid.LineColor = lineColor;
            axis.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            axis.LineColor = lineColor;
        }

        public BasicChart()
        {
            InitializeComponent();

            IsValueAxisStartingFromZero = false;
            IsTimeAxisStartingFromZero = true;
            OptimizeForRealTimeUpdates = true;

            // The designer adds exactly one chart area, so index 0 is that area.
            chartArea = chart.ChartAreas[0];

            // configure time styles for axisX

            chartArea.AxisX.IntervalType = DateTimeIntervalType.Seconds;
            // An interval of 0 lets the chart choose the tick spacing itself.
            chartArea.AxisX.Interval = 0;
            chartArea.AxisX.LabelStyle.Format = "HH:mm:ss";
            chartArea.AxisX.LabelStyle.IsEndLabelVisible = true;
            chartArea.AxisX.LabelStyle.IntervalType = DateTimeIntervalType.Seconds;
            chartArea.AxisX.LabelStyle.Interval = 0;

            // configure axis style
            ConfigureAsixStyle(chartArea.AxisX);
            ConfigureAsixScrollStyle(chartArea.AxisX.ScrollBar);
            ConfigureAsixStyle(chartArea.AxisY);
            ConfigureAsixScrollStyle(chartArea.AxisY.ScrollBar);

            // allow zooming and scrolling
            chartArea.CursorY.IsUserSelectionEnabled = true;
            chartArea.CursorX.IsUserSelectionEnabled = true;

            chartArea.CursorX.IntervalType = DateTimeIntervalType.Auto;
            chartArea.CursorX.Interval = 0;

            // so range can be more than 1 minute
            chartArea.AxisX.ScaleView.SmallScrollMinSize = 1;
            chartArea.AxisX.ScaleView.SmallScrollMinSizeType = DateTimeIntervalType.Seconds;
            chartArea.AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Seconds;

            chartArea.AxisY.LabelStyle.Format = DefaultLabelFormat;

            // configure border for chart panel
            chartArea.BorderColor = Color.Black;
            chartArea.BorderWidth = 1;
            chartArea.BorderDashStyle = ChartDashStyle.Solid;

            // add legend
            Legend legend = new Legend
            {
                Alignment = StringAlignment.Center,
                Docking = Docking.Bottom,
                BackColor = Color.Transparent,
            };

            chart.Legends.Add(legend);

            ConfigureChartStyle(chart);
            // The area is transparent so the chart's gradient background shows through it.
            chartArea.BackColor = Color.Transparent;

            // default series creation
            Clear();
        }

        public void SetAxisTitles(string xTitle, string yTitle)
        {
            chartArea.AxisX.Title = xTitle;
            chartArea.AxisY.Title = yTitle;
        }

        /// <summary>
        /// Adds the point after the last one in series id.
        /// </summary>
        public void Append(int id, double value, DateTime time, bool isReachable)
        {
            Insert(id, chart.Series[id].Points.Count, value, time, isReachable);
        }

        /// <summary>
        /// Points must be kept in time order, because UpdateTimeRange reads only each series' first
        /// and last point. Passing isReachable false marks the point empty, so the chart shows no
        /// value for it.
        /// </summary>
        public void Insert(int id, int index, double value, DateTime time, bool isReachable)
        {
            SuspendUpdates();

            Series series = chart.Series[id];

            series.Points.InsertXY(index, time, value);
            series.Points[index].IsEmpty = !isReachable || ((chart.Series.Count != 1) && (series.Points.Count == 0));
        }

        public void Update(int id, int index, double value, DateTime time, bool isReachable)
        {
            SuspendUpdates();

            Series series = chart.Series[id];
            
            // Replaces both the time and the value of the existing point at index.
            series.Points[index].SetValueXY(time, value);
            series.Points[index].IsEmpty = !isReachable || ((chart.Series.Count != 1) && (series.Points.Count == 0));
        }

        public void Remove(int id, int index)
        {
            SuspendUpdates();
            chart.Series[id].Points.RemoveAt(index);
        }

        /// <summary>
        /// Suspends redraws of the area, the series collection and each existing series' points,
        /// but only on the first call of a batch.
        /// </summary>
        private void SuspendUpdates()
        {
            if (!updatesSuspended)
            {
                updatesSuspended = true;
                chart.ChartAreas.SuspendUpdates();
                chart.Series.SuspendUpdates();
                foreach (Series series in chart.Series)
                {
                    series.Points.SuspendUpdates();
                }
            }
        }

        private void ResumeUpdates()
        {
            if (updatesSuspended)
            {
                updatesSuspended = false;
                chart.Series.ResumeUpdates();
                chart.ChartAreas.ResumeUpdates();
                foreach (Series series in chart.Series)
                {
                    series.Points.ResumeUpdates();
                }
            }
        }

        /// <summary>
        /// Takes each non-empty series' first point as its earliest time and its last point as its
        /// latest. For example, series spanning 10 to 20 and 5 to 15 give 5 to 20. With no points,
        /// both ends fall back to OLE Automation date 0.
        /// </summary>
        private void UpdateTimeRange()
        {
            double? minTime = null;
            double? maxTime = null;

            foreach (Series series in chart.Series)
            {
                if (series.Points.Count > 0)
                {
                    double seriesMinTime = series.Points[0].XValue;
                    double seriesMaxTime = series.Points[series.Points.Count - 1].XValue;
                    minTime = minTime.HasValue ? Math.Min(minTime.Value, seriesMinTime) : seriesMinTime;
                    maxTime = maxTime.HasValue ? Math.Max(maxTime.Value, seriesMaxTime) : seriesMaxTime;
                }
            }

            beginTime = DateTime.FromOADate(minTime.GetValueOrDefault(0));
            endTime = DateTime.FromOADate(maxTime.GetValueOrDefault(0));
        }

        /// <summary>
        /// Clears chart.
        /// </summary>
        public void Clear()
        {
            chart.Series.Clear();
            ClearTimeAxis();
        }

        /// <summary>
        /// Clears data point but keeps series.
        /// </summary>
        public void ClearPoints()
        {
            foreach (Series series in chart.Series)
            {
                series.Points.Clear();
            }
            ClearTimeAxis();
        }

        private void ClearTimeAxis()
        {
            beginTime = DateTime.FromOADate(0);
            endTime = DateTime.FromOADate(0);
        }
      
        public void ClearStripLines()
        {
            chartArea.AxisX.StripLines.Clear();
        }

        public void AddStripLine(DateTime time)
        {
            StripLine stripLine = new StripLine
            {
                Interval = 0,
                IntervalOffset = time.ToOADate(),
                IntervalOffsetType = DateTimeIntervalType.Auto,
                StripWidth = 0,
                StripWidthType = DateTimeIntervalType.Auto,
                BackColor = Color.DarkBlue,
                BorderWidth = 2,
                BorderColor = Color.DarkBlue,                
            };
            chartArea.AxisX.StripLines.Add(stripLine);
        }

        public void AddSeries(Color color, int width, string title)
        {
            Series series = new Series
            {
                ChartType = SeriesChartType.StepLine,
                XValueType = ChartValueType.DateTime,
                Color = color,
                LegendText = title,
                BorderWidth = width,
            };
            chart.Series.Add(series);
        }

        /// <summary>
        /// Fits both axes to the data and ends the update batch. It must run after any point
        /// change, because it is the only caller of ResumeUpdates.
        /// </summary>
        public void UpdateAxesScale()
        {
            UpdateTimeRange();
            DateTime min = beginTime;
            DateTime max = endTime;

            // An empty chart, or one with a single time, gets a one-minute window from
            // TimeUtils.AdvanceDateTime, so the axis is never zero-wide.
            if (min >= max)
            {
                max = TimeUtils.AdvanceDateTime(min, TimeSpan.FromMinutes(1));
            }

            chartArea.AxisX.IsStartedFromZero = IsTimeAxisStartingFromZero;

            double xmin = min.ToOADate();
            double xmax = max.ToOADate();
            xmax = Math.Max(xmax, xmin);

            if (OptimizeForRealTimeUpdates)
            {
                // new time value will be at the end of series; suppose xmin exists already
                double txmin = chartArea.AxisX.Minimum;
                double txmax = chartArea.AxisX.Maximum;
                // A NaN limit means the axis limit is still automatic, so the data edge is used
                // instead.
                if (double.IsNaN(txmin))
                {
                    txmin = xmin;
                }
                if (double.IsNaN(txmax))
                {
                    txmax = xmax;
                }

                double graphTimeInterval = Math.Abs(xmax - xmin);

                // check if time interval resizing is needed
                double maximumDiff = graphTimeInterval * 0.1;

                // axis is graphTimeInterval wide, but include gap
                double overDiff = xmax - txmax;
                if (overDiff > 0 || overDiff < -maximumDiff)
                {
                    // do not enlarge too frequently, but just to occupy at most 10% of area
                    chartArea.AxisX.Maximum = xmax + maximumDiff;
                }

                // shrink as needed
                double underDiff = xmin - txmin;
                // The minimum moves to the first time if data starts before it, or if it lags that
                // time by more than the 10% margin.
                if (underDiff < 0 || underDiff > maximumDiff)
                {
                    chartArea.AxisX.Minimum = xmin;
                }
            }
            else
            {
                chartArea.AxisX.Minimum = xmin;
                chartArea.AxisX.Maximum = xmax;
            }

            // set y axis
            double ymin = GetMinimumValue();
            double ymax = GetMaximumValue();

            if (IsValueAxisStartingFromZero)
            {
                ymin = 0;
            }

            // avoid extremely small intervals
            ymax = Math.Max(ymax, ymin);

            double ydifference = Math.Abs(ymax - ymin);

            // A floor of 0.1 gives a flat series a visible span.
            double yMinRange = Math.Max(ydifference, 0.1);

            double yGap = yMinRange * 0.05;

            // round gap to a value like xe-z
            double ygap = yGap;            
            // The normalized gap always lies in [0.1, 1) and is snapped to 0.2, 0.5 or 1 times a
            // power of ten. For example, values from 3 to 40 give a span of 37 and a gap of 1.85.
            // The exponent is 1, so 0.185 snaps to 0.2 and the rounding step is 2. The limits 1.15
            // and 41.85 then round out to 0 and 42.
            double exponent = Math.Floor(Math.Log10(ygap)) + 1;
            double orderOfMagnitude = Math.Pow(10, exponent);
            double normalizedGap =  ygap / orderOfMagnitude;
            if (normalizedGap < 0.2)
            {
                normalizedGap = 0.2;
            }
            else if (normalizedGap < 0.5)
            {
                normalizedGap = 0.5;
            }
            else
            {
                normalizedGap = 1.0;
            }
            double normalizedGapValue = normalizedGap * orderOfMagnitude;

            ymax += yGap;
            // With zero-start the minimum stays at 0, so no gap is subtracted below it.
            ymin = IsValueAxisStartingFromZero ? ymin : ymin - yGap;

            // round to nearest multiple of gap
            ymin = Math.Floor(ymin / normalizedGapValue) * normalizedGapValue;
            ymax = Math.Ceiling(ymax / normalizedGapValue) * normalizedGapValue;
            
            chartArea.AxisY.Minimum = ymin;
            chartArea.AxisY.Maximum = ymax;

            // This replaces the width of 1 set in the constructor.
            chartArea.BorderWidth = 0;

            // spread labels on the right side equally by removing surplus
            chartArea.AxisY.IntervalAutoMode = IntervalAutoMode.VariableCount;
            chartArea.AxisY.RoundAxisValues();

            ydifference = Math.Abs(ymax - ymin);
            // Spans under 1 get more decimals as they shrink. For example, a span of 0.042 gives
            // |log10 − 0.5| ≈ 1.88, which rounds to 2, plus 1 gives "F3". A span of 0.5 gives
            // "F2".
            if (ydifference < 1)
            {
                int decimalPlaces = Convert.ToInt32(Math.Abs(Math.Log10(ydifference) - 0.5)) + 1;
                chartArea.AxisY.LabelStyle.Format = string.Format("F{0}", decimalPlaces);
            }
            else
            {
                chartArea.AxisY.LabelStyle.Format = DefaultLabelFormat;
            }

            ResumeUpdates();
        }

        private double GetMaximumValue()
        {
            // Both helpers look at the first Y value, which FindMaxByValue and FindMinByValue
            // address by the key "Y1".
            return GetMaximumValue(val => val.YValues[0], "Y1");
        }

        private double GetMinimumValue()
        {
            return GetMinimumValue(val => val.YValues[0], "Y1");
        }

        private double GetMaximumValue(Func<DataPoint, double> valueFunc, string key)
        {
            // Returned unchanged when no series has points; otherwise the first found maximum
            // replaces it.
            double max = 1;
            bool set = false;

            foreach (Series series in chart.Series)
            {
                if (series.Points.Count > 0)
                {
                    DataPoint maxDataPoint = series.Points.FindMaxByValue(key);

                    if (!set || (max < valueFunc(maxDataPoint)))
                    {
                        max = valueFunc(maxDataPoint);
                        set = true;
                    }
                }
            }

            return max;
        }

        private double GetMinimumValue(Func<DataPoint, double> valueFunc, string key)
        {
            // Returned unchanged when no series has points or no minimum point is found.
            double min = 0;
            bool set = false;

            foreach (Series series in chart.Series)
            {
                if (series.Points.Count > 0)
                {
                    DataPoint minDataPoint = series.Points.FindMinByValue(key);
                    if (minDataPoint != null)
                    {
                        if (!set || (min > valueFunc(minDataPoint)))
                        {
                            min = valueFunc(minDataPoint);
                            set = true;
                        }
                    }
                }
            }

            return min;
        }

        /// <summary>
        /// A right click undoes any zoom the user made by cursor selection on either axis.
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                chartArea.AxisX.ScaleView.ZoomReset();
                chartArea.AxisY.ScaleView.ZoomReset();
            }
        }
    }
}
