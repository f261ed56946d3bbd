/*
 * Plots dilution-of-precision values over time in a Windows Forms chart, with one line for each
 * pair of satellite system and DOP type. DopChartLogic sets up the chart area, legend, time axis
 * and zoom in its constructor. Each assignment to DataSource rebuilds every series from the rows.
 * Building the series first scans all rows to find which system/type pairs occur. It then
 * data-binds each series to DopDataRow.GetDopPointsEnumerator, which yields one DopPoint per row,
 * with DBNull where that pair has no value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TalriTiaAppControls.General;
using TalriTiaAppUtilities.Common;
using TalriTiaAppUtilities.Translation;
using TalriTiaNmea.BaseTypes;
using GpstkWrapper;

namespace GsgUi.Editors.Trajectory.Charts
{
    /// <summary>
    /// Binding item for one chart point: DataBind reads Time as X and UntypedValue as Y through the
    /// property names obtained from the lambdas in RefreshSeries.
    /// </summary>
    public struct DopPoint
    {
        public DateTime Time { get; set; }
        public object UntypedValue { get; set; }
        /// <summary>
        /// Write-only setter that boxes the double into UntypedValue; missing values set
        /// UntypedValue to DBNull.Value directly instead.
        /// </summary>
        public double Value { set { UntypedValue = value; } }
    }

    public class DopDataRow
    {
        public DateTime Time { get; set; }
        public DopInfo Dop;
        /// <summary>
        /// Lazy iterator that runs only as DataBind enumerates it and walks dopRecords once per
        /// call, so the source must be enumerable repeatedly. Every row yields exactly one point,
        /// which keeps all series on the same timestamps.
        /// </summary>
        public static IEnumerable GetDopPointsEnumerator(IEnumerable<DopDataRow> dopRecords, GnssType satSystem, DopInfo.DopType type)
        {
            foreach (DopDataRow row in dopRecords)
            {
                double dop = 0;
                Dictionary<DopInfo.DopType, double> dopTypeToValue = null;
                // A null Dop, no entry for this system, or (below) no entry for this type each
                // yields a DBNull point instead of skipping the row; e.g. a row holding DOPs only
                // for another system gives DBNull here.
                if (row.Dop == null || !row.Dop.IndividualDops.TryGetValue(satSystem, out dopTypeToValue))
                {
                    yield return new DopPoint { Time = row.Time, UntypedValue = DBNull.Value };
                    continue;
                }
                if (dopTypeToValue.TryGetValue(type, out dop))
                {
                    yield return new DopPoint { Time = row.Time, Value = dop };
                }
                else
                {
                    yield return new DopPoint { Time = row.Time, UntypedValue = DBNull.Value };
                }
            }
        }
    }
    public class DopChartLogic
    {
        private readonly Chart chartControl;
        public IEnumerable<DopDataRow> DataSource
        {
            get { return dopRecords; }
            // Assigning rebuilds all series at once; changing the same collection in place
            // afterwards needs an explicit RefreshChart.
            set { dopRecords = value; RefreshChart(); }
        }

        private IEnumerable<DopDataRow> dopRecords;
        /// <summary>
        /// One series per satellite system and DOP type, cleared and refilled together with
        /// chartControl.Series so both hold the same series.
        /// </summary>
        private readonly Dictionary<GnssType, Dictionary<DopInfo.DopType, Series>> seriesDict
            = new Dictionary<GnssType, Dictionary<DopInfo.DopType, Series>>();

        public DopChartLogic(Chart chartControl)
        {
            this.chartControl = chartControl;
            var area = new ChartArea();
            area.Name = "ChartArea1";
            area.BackColor = Color.White;
            area.BorderColor = Color.FromArgb(26, 59, 105);
            area.BorderWidth = 0;
            area.BorderDashStyle = ChartDashStyle.Solid;
            area.AxisX = new Axis();
            area.AxisY = new Axis();
            // Clearing first makes the new area index 0, which the rest of the class reaches
            // through ChartAreas[0].
            chartControl.ChartAreas.Clear();
            chartControl.ChartAreas.Add(area);

            Color gridColor = Color.LightGray;
            chartControl.ChartAreas[0].AxisX.MajorGrid.LineColor = gridColor;
            chartControl.ChartAreas[0].AxisY.MajorGrid.LineColor = gridColor;
            chartControl.ChartAreas[0].AxisY.LineColor = gridColor;
            chartControl.Legends.Clear();

            var legend = new Legend();
            legend.Docking = Docking.Bottom;
            legend.Alignment = StringAlignment.Center;
            chartControl.Legends.Add(legend);


            var ca = chartControl.ChartAreas[0];
            ca.AxisX.IntervalType = DateTimeIntervalType.Seconds;
            ca.AxisX.Interval = 0;
            ca.AxisX.LabelStyle.Format = "HH:mm:ss";

            ca.AxisX.LabelStyle.IsEndLabelVisible = true;
            ca.AxisX.LabelStyle.IntervalType = DateTimeIntervalType.Seconds;
            ca.AxisX.LabelStyle.Interval = 0;


            // Drag selection on either axis zooms in; OnChartMouseUp resets both axes on a
            // right-click.
            ca.CursorY.IsUserSelectionEnabled = true;
            ca.CursorX.IsUserSelectionEnabled = true;

            ca.CursorX.IntervalType = DateTimeIntervalType.Auto;
            ca.CursorX.Interval = 0;

            // Zooming and scrolling along the time axis step in whole seconds.
            ca.AxisX.ScaleView.SmallScrollMinSize = 1d;
            ca.AxisX.ScaleView.SmallScrollMinSizeType = DateTimeIntervalType.Seconds;

            ca.AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Seconds;
            ca.AxisY.LabelStyle.Format = "0.##";

            ca.BorderColor = Color.Black;
            ca.BorderWidth = 1;
            ca.BorderDashStyle = ChartDashStyle.Solid;

            chartControl.MouseUp += OnChartMouseUp;
            chartControl.Palette = ChartColorPalette.BrightPastel;
            Localize();
            Update();
        }

        private void Localize()
        {
            if (IdeParams.IsDesignMode()) return;
            ChartArea ca = chartControl.ChartAreas[0];
            ca.AxisX.Title = CommonTranslation.Time();
        }


        private void Update()
        {
        }
        void OnChartMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ChartArea ca = chartControl.ChartAreas[0];
                ca.AxisX.ScaleView.ZoomReset();
                ca.AxisY.ScaleView.ZoomReset();
            }
        }

        private void RefreshSeries()
        {
            chartControl.Series.Clear();
            seriesDict.Clear();
            if (dopRecords == null) return;
            // First pass collects the union of system/type pairs over all rows, since rows may
            // report different sets; e.g. rows with {A: PDOP, HDOP} and {A: PDOP, B: PDOP} give
            // three series.
            foreach (var dopRow in dopRecords)
            {
                if (dopRow.Dop == null) continue;
                foreach (var sys2values in dopRow.Dop.IndividualDops)
                {
                    if (!seriesDict.ContainsKey(sys2values.Key))
                        seriesDict.Add(sys2values.Key, new Dictionary<DopInfo.DopType, Series>());
                    if (!seriesDict.ContainsKey(sys2values.Key)) continue;
                    foreach (var type2Value in sys2values.Value)
                    {
                        if (seriesDict[sys2values.Key].ContainsKey(type2Value.Key)) continue;

                        var s = new Series();
                        s.XValueType = ChartValueType.DateTime;
                        s.ChartType = SeriesChartType.Line;
                        s.MarkerStyle = MarkerStyle.None;

                        chartControl.Series.Add(s);
                        seriesDict[sys2values.Key].Add(type2Value.Key, s);
                    }
                }
            }
            // Second pass binds each series to its own enumerator, so every row is walked once per
            // series.
            foreach (var sys2seriesset in seriesDict)
                foreach (var type2Seris in sys2seriesset.Value)
                    type2Seris.Value.Points.DataBind(
                        DopDataRow.GetDopPointsEnumerator(dopRecords, sys2seriesset.Key, type2Seris.Key),
                            PropertyNameRetriever<DopPoint>.GetPropertyName(obj => obj.Time),
                            PropertyNameRetriever<DopPoint>.GetPropertyName(obj => obj.UntypedValue),
                            "");
        }

        public void RefreshChart()
        {
            RefreshSeries();
        }
    }
}
