/*
 * Drives a WinForms Chart with two areas: a time plot of 2D and 3D position error drawn as step
 * lines, and an optional box-plot area aligned to its right with a dashed maximum-limit line. The
 * constructor builds the areas, series and legend, hooks a right-click zoom reset, then applies
 * the current mode. When DataSource is an IBindingList, points are inserted and removed on each
 * ListChanged event with series updates suspended, and they stay suspended until RefreshChart
 * resumes them. Any other list is data-bound as a whole inside RefreshChart. Box data, its colours
 * and the limit line are also applied only in RefreshChart, so callers set WhiskersDataSource and
 * WhiskerMaxLimit first and then call it.
 */
using TalriTiaAppControls.General;

using TalriTiaAppUtilities.Units;

using WelleVia.Editors.Trajectory.GoogleMaps;

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace GsgUi.Editors.Trajectory.Charts
{
    public class PositionErrorChartLogic
    {
        /// <summary>
        /// Separate2D3DError shows both series with their own legend texts; Only2D disables the 3D
        /// series and labels the 2D one as the distance error.
        /// </summary>
        public enum Mode
        {
            Separate2D3DError = 0,
            Only2D
        }

        /// <summary>
        /// Read only by RefreshChart: Enabled always shows the limit line, Auto shows it only when
        /// some box's upper edge is above WhiskerMaxLimit, and Disabled hides it.
        /// </summary>
        public enum LimitsIndication
        {
            Disabled = 0,
            Enabled,
            Auto
        }

        /// <summary>
        /// The setter reapplies series visibility, legend texts and layout at once through
        /// UpdateForMode.
        /// </summary>
        public Mode PositionErrorMode
        {
            get
            {
                return mode;
            }
            set
            {
                mode = value;
                UpdateForMode();
            }
        }

        /// <summary>
        /// Turning this on switches the areas and legend from automatic to fixed percentage
        /// positions so the box area fits beside the time plot.
        /// </summary>
        public bool Show2dErrorWhiskerBox
        {
            get
            {
                return show2dErrorWhiskerBox;
            }
            set
            {
                show2dErrorWhiskerBox = value;
                UpdateForMode();
            }
        }

        public LimitsIndication ShowWhiskerMaxLimit { get; set; }

        /// <summary>
        /// Null means no limit line points and no warning colours; a new value shows up only at the
        /// next RefreshChart.
        /// </summary>
        public double? WhiskerMaxLimit
        {
            get
            {
                return whiskerMaxLimit;
            }
            set
            {
                whiskerMaxLimit = value;
            }
        }

        /// <summary>
        /// The setter only stores the list; RefreshChart reads its Count and items, so it should
        /// hold a list rather than null.
        /// </summary>
        public IList<BoxData> WhiskersDataSource
        {
            get
            {
                return whiskerBoxData;
            }
            set
            {
                whiskerBoxData = value;
            }
        }

        private double? whiskerMaxLimit;
        private IList<BoxData> whiskerBoxData = new List<BoxData>();

        /// <summary>
        /// Reused buffers for the two-point limit line, cleared at the start of every RefreshChart.
        /// </summary>
        private readonly List<double> whiskerLimitsXData = new List<double>();
        private readonly List<double> whiskerLimitsYData = new List<double>();

        private readonly Chart chartControl;
        private readonly ChartArea posErrorArea;
        private readonly ChartArea whiskerBoxArea;

        private readonly Series series2D;
        private readonly Series series3D;
        private readonly Series whiskerBoxSeries;
        private readonly Series whiskerBoxLimitsSeries;

        /// <summary>
        /// Built once in the constructor as lower whisker, upper whisker, lower box, upper box,
        /// matching the order of the box-plot Y values.
        /// </summary>
        private readonly string whiskerDataFieldNamesCommaSeparated;

        private Mode mode;
        private bool show2dErrorWhiskerBox;

        private IList dataSource;
        private IBindingList bindingDataSource;
        /// <summary>
        /// True from the first ListChanged event after a refresh until the next RefreshChart, while
        /// series updates are held suspended.
        /// </summary>
        private bool suspended;

        /// <summary>
        /// The setter detaches from the previous binding list and clears its points before
        /// switching, then copies every item of a new binding list into the series before
        /// subscribing. A non-binding list is not drawn until RefreshChart binds it.
        /// </summary>
        public IList DataSource
        {
            get
            {
                return dataSource;
            }
            set
            {
                if(bindingDataSource != null)
                {
                    bindingDataSource.ListChanged -= OnBindingListChanged;
                    ClearForBindingDataSource();
                }

                dataSource = value;
                bindingDataSource = dataSource as IBindingList;
                if(bindingDataSource != null)
                {
                    FillForBindingDataSource();
                    bindingDataSource.ListChanged += OnBindingListChanged;
                }
            }
        }

        /// <summary>
        /// Inserts each item at its own list index so point order follows list order; an empty list
        /// leaves the series untouched.
        /// </summary>
        private void FillForBindingDataSource()
        {
            if(bindingDataSource.Count > 0)
            {
                chartControl.Series.SuspendUpdates();

                for(int item = 0; item < bindingDataSource.Count; item++)
                {
                    DoAddItemToChart(item);
                }

                chartControl.Series.ResumeUpdates();
            }
        }

        private void ClearForBindingDataSource()
        {
            chartControl.Series.SuspendUpdates();
            DoClearAllItemsOnChart();
            chartControl.Series.ResumeUpdates();
        }

        /// <summary>
        /// The item must implement ISimplePositionErrorMetric, otherwise the cast throws. Both
        /// series get a point at the same index, which keeps point indexes equal to list indexes;
        /// ItemDeleted relies on this to remove the right points.
        /// </summary>
        private void DoAddItemToChart(int index)
        {
            object item = dataSource[index];

            ISimplePositionErrorMetric errors = (ISimplePositionErrorMetric) item;
            series2D.Points.InsertXY(index, errors.Time, errors.Error2D);
            series3D.Points.InsertXY(index, errors.Time, errors.Error3D);
        }

        private void DoClearAllItemsOnChart()
        {
            series2D.Points.Clear();
            series3D.Points.Clear();
        }

        /// <summary>
        /// The first event of a burst suspends series updates and they stay suspended until
        /// RefreshChart, so many quick changes do not each trigger a redraw. Change types other
        /// than add, delete and reset leave the points as they are.
        /// </summary>
        private void OnBindingListChanged(object sender, ListChangedEventArgs e)
        {
            if(!suspended)
            {
                chartControl.Series.SuspendUpdates();
                suspended = true;
            }

            if(e.ListChangedType == ListChangedType.ItemAdded)
            {
                DoAddItemToChart(e.NewIndex);
            }
            else if(e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // For a deletion NewIndex is the position the removed item held, which is also its
                // point index in both series.
                int index = e.NewIndex;
                series2D.Points.RemoveAt(index);
                series3D.Points.RemoveAt(index);
            }
            else if(e.ListChangedType == ListChangedType.Reset)
            {
                // A reset rebuilds both series from the whole current list.
                DoClearAllItemsOnChart();
                FillForBindingDataSource();
            }
        }

        public PositionErrorChartLogic(Chart chartControl)
        {
            this.chartControl = chartControl;

            // Clearing the designer's areas makes posErrorArea index 0, which Localize depends on.
            chartControl.ChartAreas.Clear();

            chartControl.AntiAliasing = AntiAliasingStyles.None;

            // position error plot
            posErrorArea = new ChartArea("PositionErrorArea");

            posErrorArea.BackColor = Color.White;
            posErrorArea.BorderColor = Color.FromArgb(26, 59, 105);
            posErrorArea.BorderWidth = 0;
            posErrorArea.BorderDashStyle = ChartDashStyle.Solid;

            posErrorArea.AxisX = new Axis();
            posErrorArea.AxisY = new Axis();

            BasicChart.ConfigureAsixStyle(posErrorArea.AxisX);
            BasicChart.ConfigureAsixStyle(posErrorArea.AxisY);

            // X values are DateTime; an interval of 0 leaves tick and label spacing to the chart.
            posErrorArea.AxisX.IntervalType = DateTimeIntervalType.Seconds;
            posErrorArea.AxisX.Interval = 0;
            posErrorArea.AxisX.LabelStyle.Format = "HH:mm:ss";
            posErrorArea.AxisX.LabelStyle.IsEndLabelVisible = true;
            posErrorArea.AxisX.LabelStyle.IntervalType = DateTimeIntervalType.Seconds;
            posErrorArea.AxisX.LabelStyle.Interval = 0;

            // change the appearance of main cursor, used for selection
            posErrorArea.CursorY.IsUserSelectionEnabled = true;
            posErrorArea.CursorX.IsUserSelectionEnabled = true;
            posErrorArea.CursorX.IntervalType = DateTimeIntervalType.Auto;
            posErrorArea.CursorX.Interval = 0;

            posErrorArea.AxisX.ScaleView.SmallScrollMinSize = 1;
            posErrorArea.AxisX.ScaleView.SmallScrollMinSizeType = DateTimeIntervalType.Seconds;
            posErrorArea.AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Seconds;

            BasicChart.ConfigureAsixScrollStyle(posErrorArea.AxisX.ScrollBar);
            BasicChart.ConfigureAsixScrollStyle(posErrorArea.AxisY.ScrollBar);

            posErrorArea.AxisY.LabelStyle.Format = "0.##";

            posErrorArea.BorderColor = Color.Transparent;
            posErrorArea.BorderWidth = 1;
            posErrorArea.BorderDashStyle = ChartDashStyle.Solid;

            // Limit zoom-in scale below 10 second scale, which creates invalid axe X grid and labels.
            // Minimum view range may still be reduced manually on UI to the absolute minimum which is 2 points, not preventable manually.
            const double minimumViewDays = 10.0 / (24 * 3600);
            // DateTime X values are measured in days, so 10 seconds is 10 / 86400 ≈ 0.000116 days.
            posErrorArea.AxisX.ScaleView.MinSize = minimumViewDays;

            chartControl.ChartAreas.Add(posErrorArea);

            // whisker + box plot
            whiskerBoxArea = new ChartArea("WhiskerBoxArea");

            // One slot per box; RefreshChart puts box n at position n and sets the axis from 0 to
            // count + 1.
            whiskerBoxArea.AxisX.Interval = 1;
            whiskerBoxArea.AxisX.IntervalAutoMode = IntervalAutoMode.FixedCount;

            BasicChart.ConfigureAsixStyle(whiskerBoxArea.AxisX);
            BasicChart.ConfigureAsixStyle(whiskerBoxArea.AxisY);

            whiskerBoxArea.AxisX.MajorGrid.Enabled = false;

            whiskerBoxArea.BorderColor = Color.Transparent;
            whiskerBoxArea.BorderWidth = 1;
            whiskerBoxArea.BorderDashStyle = ChartDashStyle.Solid;

            // Aligned to the time plot by name so both plots line up; the box area keeps its own
            // axes.
            whiskerBoxArea.AlignmentOrientation = AreaAlignmentOrientations.Horizontal;
            whiskerBoxArea.AlignWithChartArea = posErrorArea.Name;
            whiskerBoxArea.AlignmentStyle = AreaAlignmentStyles.Position | AreaAlignmentStyles.PlotPosition;

            chartControl.ChartAreas.Add(whiskerBoxArea);

            series2D = new Series("Series2D");
            series2D.ChartType = SeriesChartType.StepLine;
            series2D.XValueType = ChartValueType.DateTime;
            series2D.Color = Color.LimeGreen;
            // These member names are used only when RefreshChart calls chartControl.DataBind for a
            // non-binding source; the binding-list path inserts points directly.
            series2D.XValueMember = SimplePositionErrorMetricMetadata.GetTimePropertyName();
            series2D.YValueMembers = SimplePositionErrorMetricMetadata.GetPositionError2DName();

            chartControl.Series.Add(series2D);

            series3D = new Series("Series3D");
            series3D.ChartType = SeriesChartType.StepLine;
            series3D.XValueType = ChartValueType.DateTime;
            series3D.Color = Color.Blue;
            series3D.XValueMember = SimplePositionErrorMetricMetadata.GetTimePropertyName();
            series3D.YValueMembers = SimplePositionErrorMetricMetadata.GetPositionError3DName();

            chartControl.Series.Add(series3D);

            // indicate colors on legend
            chartControl.Legends.Clear();
            var legend = new Legend();
            legend.Docking = Docking.Bottom;
            legend.Alignment = StringAlignment.Center;
            legend.BackColor = Color.Transparent;
            chartControl.Legends.Add(legend);

            whiskerBoxSeries = new Series("WhiskerBoxSeries");
            whiskerBoxSeries.ChartType = SeriesChartType.BoxPlot;
            whiskerBoxSeries.BorderColor = Color.Black;
            whiskerBoxSeries.BorderWidth = 1;
            whiskerBoxSeries.IsVisibleInLegend = false;
            // The BoxPlot type takes six Y values per point; only the four whisker and box fields
            // are bound, and median and average drawing is turned off below.
            whiskerBoxSeries.YValuesPerPoint = 6;
            whiskerDataFieldNamesCommaSeparated = string.Join(",", BoxData.LowerWhiskerFieldName(), BoxData.UpperWhiskerFieldName(),
                                                              BoxData.LowerBoxFieldName(), BoxData.UpperBoxFieldName());

            // Custom properties are passed as strings; 25 caps a box's width in pixels.
            whiskerBoxSeries["MaxPixelPointWidth"] = "25";
            whiskerBoxSeries["BoxPlotShowMedian"] = "false";
            whiskerBoxSeries["BoxPlotShowAverage"] = "false";

            // Both box-plot series are tied to whiskerBoxArea by name, so they never draw on the
            // time plot.
            whiskerBoxSeries.ChartArea = whiskerBoxArea.Name;

            chartControl.Series.Add(whiskerBoxSeries);

            whiskerBoxLimitsSeries = new Series("WhiskerBoxLimits");
            whiskerBoxLimitsSeries.ChartType = SeriesChartType.Line;
            whiskerBoxLimitsSeries.Color = Color.Red;
            whiskerBoxLimitsSeries.ChartArea = whiskerBoxArea.Name;
            whiskerBoxLimitsSeries.IsVisibleInLegend = false;
            whiskerBoxLimitsSeries.BorderDashStyle = ChartDashStyle.Dash;
            whiskerBoxLimitsSeries.BorderWidth = 2;

            chartControl.Series.Add(whiskerBoxLimitsSeries);

            // The area backgrounds are set after ConfigureChartStyle, so whatever that call
            // assigns to them is replaced.
            BasicChart.ConfigureChartStyle(chartControl);

            posErrorArea.BackColor = System.Drawing.Color.Transparent;
            whiskerBoxArea.BackColor = System.Drawing.Color.Transparent;

            // Assign '''MouseUp''' event handler for axis-resetting.
            chartControl.MouseUp += OnChartMouseUp;

            Localize();
            // At construction mode is Separate2D3DError and the box area is off, so this call
            // shows both error series and hides the box plot.
            UpdateForMode();
        }

        /// <summary>
        /// Renders the chart as it currently stands into PNG bytes in memory.
        /// </summary>
        public byte[] GetPngImageData()
        {
            using(MemoryStream stream = new MemoryStream())
            {
                chartControl.SaveImage(stream, ChartImageFormat.Png);
                return stream.ToArray();
            }
        }

        private void Localize()
        {
            if(IdeParams.IsDesignMode())
            {
                return;
            }

            // Titles go only on the first area, the time plot, because the constructor cleared and
            // re-added the areas in that order.
            ChartArea area = chartControl.ChartAreas[0];
            area.AxisX.Title = TalriTiaAppUtilities.Translation.CommonTranslation.TimeUTC();
            area.AxisY.Title = UnitsUtils.CombineWithUnits(Translation.GsgUiTranslation.AxisDistanceError(), UnitsOfMeasure.Meters);
        }

        /// <summary>
        /// With the box plot on, the time plot takes X 0 to 80 and Y 0 to 90 percent, the box area
        /// takes the remaining 20 percent of width at X 80, and the legend fills the bottom 10
        /// percent at Y 90. The limit series is enabled here, but RefreshChart sets it again from
        /// ShowWhiskerMaxLimit.
        /// </summary>
        private void UpdateForMode()
        {
            if(mode == Mode.Separate2D3DError)
            {
                series3D.Enabled = true;
                series2D.LegendText = Translation.GsgUiTranslation.Error2D();
                series3D.LegendText = Translation.GsgUiTranslation.Error3D();
            }
            else
            {
                series3D.Enabled = false;
                series2D.LegendText = Translation.GsgUiTranslation.AxisDistanceError();
                // The 3D series is disabled in this mode, so its legend text is emptied.
                series3D.LegendText = "";
            }

            if(show2dErrorWhiskerBox)
            {
                // set layout
                posErrorArea.Position.Auto = false;

                posErrorArea.Position.X = 0;
                posErrorArea.Position.Y = 0;
                posErrorArea.Position.Height = 90;
                posErrorArea.Position.Width = 80;

                whiskerBoxArea.Position.Auto = false;

                whiskerBoxArea.Position.X = posErrorArea.Position.X + posErrorArea.Position.Width;
                whiskerBoxArea.Position.Y = 0;
                whiskerBoxArea.Position.Height = 90;
                whiskerBoxArea.Position.Width = 100 - posErrorArea.Position.Width;

                Legend legend = chartControl.Legends[0];
                legend.Position.Auto = false;
                legend.Position.X = 0;
                legend.Position.Y = posErrorArea.Position.Bottom;
                legend.Position.Width = 100;
                legend.Position.Height = 100 - legend.Position.Y;

                whiskerBoxArea.Visible = true;
                whiskerBoxSeries.Enabled = true;
                whiskerBoxLimitsSeries.Enabled = true;
            }
            else
            {
                posErrorArea.Position.Auto = true;
                whiskerBoxArea.Position.Auto = true;

                Legend legend = chartControl.Legends[0];
                legend.Position.Auto = true;

                whiskerBoxArea.Visible = false;
                whiskerBoxSeries.Enabled = false;
                whiskerBoxLimitsSeries.Enabled = false;
            }
        }

        /// <summary>
        /// A right-click resets zoom on both axes of both areas, undoing any selection zoom.
        /// </summary>
        private void OnChartMouseUp(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                posErrorArea.AxisX.ScaleView.ZoomReset();
                posErrorArea.AxisY.ScaleView.ZoomReset();
                whiskerBoxArea.AxisX.ScaleView.ZoomReset();
                whiskerBoxArea.AxisY.ScaleView.ZoomReset();
            }
        }

        /// <summary>
        /// Binds a non-binding data source, releases updates held since the last list change, then
        /// rebuilds the box-plot points, labels, colours and limit line. A binding list is not
        /// rebound here, since its points are kept current by OnBindingListChanged.
        /// </summary>
        public void RefreshChart()
        {
            if(bindingDataSource == null && dataSource != null)
            {
                chartControl.DataSource = dataSource;
                chartControl.DataBind();
            }

            // Resuming here is what makes changes collected since the first ListChanged event
            // appear on screen.
            if(suspended)
            {
                // Apparently when data is assigned too frequently (faster than redraw), 
                // somehow axis X scaling breaks and panning becomes impossible at certain point (operator++ assertion violated).
                // Seems if X axis is assigned with too narrow time range. Not sure how to fix either.
                // Until fixed, as a tradeoff, Chart data redraws should be performed only at certain limited update frequency (e.g. 1 Hz).
                chartControl.Series.ResumeUpdates();
                suspended = false;
            }

            whiskerLimitsXData.Clear();
            whiskerLimitsYData.Clear();

            int count = whiskerBoxData.Count;

            // The limit line spans the whole axis: with 3 boxes and a limit of 5 it runs from (0,
            // 5) to (4, 5), while the boxes sit at 1, 2 and 3.
            if(whiskerMaxLimit != null)
            {
                whiskerLimitsXData.Add(0);
                whiskerLimitsXData.Add(count + 1);
                whiskerLimitsYData.Add(whiskerMaxLimit.Value);
                whiskerLimitsYData.Add(whiskerMaxLimit.Value);
            }

            whiskerBoxArea.AxisX.Minimum = 0;
            whiskerBoxArea.AxisX.Maximum = count + 1;

            int i = 1;

            whiskerBoxArea.AxisX.CustomLabels.Clear();

            foreach(BoxData item in whiskerBoxData)
            {
                // Each label covers i - 0.5 to i + 0.5, centring it under box i; a null label
                // shows as empty text.
                var label = new CustomLabel(i - 0.5, i + 0.5, item.Label != null ? item.Label : "", 0, LabelMarkStyle.None);
                whiskerBoxArea.AxisX.CustomLabels.Add(label);
                i++;
            }

            whiskerBoxSeries.Points.DataBindY(whiskerBoxData, whiskerDataFieldNamesCommaSeparated);
            whiskerBoxLimitsSeries.Points.DataBindXY(whiskerLimitsXData, whiskerLimitsYData);

            bool isMaxLimitExceeded = false;

            // Colours are applied per point only when binding produced one point per entry, so
            // indexes j match on both sides.
            if(whiskerBoxSeries.Points.Count == whiskerBoxData.Count)
            {
                for(int j = 0; j < whiskerBoxData.Count; j++)
                {
                    Color color = Color.Green;
                    Color color2 = Color.LightGreen;
                    // The check uses the box's upper edge, not the upper whisker: with a limit of
                    // 5, UpperBox 6 turns the box orange even if other boxes stay green.
                    if(whiskerMaxLimit != null && whiskerBoxData[j].UpperBox > whiskerMaxLimit)
                    {
                        isMaxLimitExceeded = true;
                        color = Color.OrangeRed;
                        color2 = Color.Orange;
                    }

                    whiskerBoxSeries.Points[j].Color = color;
                    whiskerBoxSeries.Points[j].BackSecondaryColor = color2;
                    whiskerBoxSeries.Points[j].BackGradientStyle = GradientStyle.VerticalCenter;
                }
            }

            // In Auto mode the red line appears only when at least one box exceeded the limit in
            // the loop above.
            if(ShowWhiskerMaxLimit == LimitsIndication.Auto)
            {
                whiskerBoxLimitsSeries.Enabled = isMaxLimitExceeded;
            }
            else if(ShowWhiskerMaxLimit == LimitsIndication.Enabled)
            {
                whiskerBoxLimitsSeries.Enabled = true;
            }
            else
            {
                whiskerBoxLimitsSeries.Enabled = false;
            }
        }
    }
}
