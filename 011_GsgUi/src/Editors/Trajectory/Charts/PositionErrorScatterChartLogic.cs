/*
 * Drives a Windows Forms polar chart that shows position errors as scatter markers, with a
 * mean-error marker, a confidence circle around the mean and an optional error-limit circle around
 * the origin. The constructor builds the four series, the chart area and the legend. Callers then
 * supply DataSource, SetLimits and SetMeanAndStdDeviation, and call Refresh to bind the prepared
 * point lists to the series. Call SetLimits before SetMeanAndStdDeviation, because the latter
 * reads sigmaCount and maxError. Refresh binds an empty list to any series whose input is missing,
 * which clears it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TortaNia.Services.Converters;
using WelleVia.Editors.Trajectory.GoogleMaps;
using GsgUi.Translation;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace GsgUi.Editors.Trajectory.Charts
{
    public class PositionErrorScatterChartLogic
    {
        //*************************************************************************
        private readonly Chart chartControl;
        /// <summary>
        /// Immutable point in polar form, so Cartesian circle and mean points can be bound to the
        /// chart through the same length and angle fields as the error data.
        /// </summary>
        private class PolarPoint : IPolarPositionErrorMetric
        {
            private readonly double length;
            private readonly double angle;

            public double Length { get { return length; } }
            public double AzimuthAngleDeg { get { return angle; } }

            public PolarPoint(double length, double azimuthAngleDeg)
            {
                this.length = length;
                this.angle = azimuthAngleDeg;
            }

            public static PolarPoint CreateFromXY(double x, double y)
            {
                var r = Math.Sqrt((x * x) + (y * y));
                // The angle is measured from the +y axis toward +x, and its range is [-π/2, 3π/2)
                // before conversion. For example, (1, 0) gives π/2 and (0, 1) gives 0, so the +y
                // axis plots at angle zero.
                var th = GisUnits.RadToDeg((Math.PI / 2) - Math.Atan2(y, x));
                var point = new PolarPoint(r, th);

                return point;
            }
        }
        //*************************************************************************

        private IEnumerable<IPolarPositionErrorMetric> positionErrorsList;
        /// <summary>
        /// Shared list that Refresh binds in place of real data, which leaves a series with no
        /// points.
        /// </summary>
        private readonly IList<IPolarPositionErrorMetric> emptyPositionErrorList = new List<IPolarPositionErrorMetric>();
        /// <summary>
        /// Holds exactly one element so it can be data-bound like the other lists.
        /// SetMeanAndStdDeviation replaces index 0, and the element starts at the origin.
        /// </summary>
        private readonly IList<IPolarPositionErrorMetric> positionMeanError;
        private readonly IList<IPolarPositionErrorMetric> deviationCirclePoints;
        private readonly IList<IPolarPositionErrorMetric> maxErrorCirclePoints;
        private readonly Series posErrorSeries;
        private readonly Series centerPointSeries;
        private readonly Series deviationCircleSeries;
        private readonly Series maxErrorCircleSeries;
        /// <summary>
        /// Both limits default to zero, so Refresh hides both circles until SetLimits supplies
        /// positive values.
        /// </summary>
        private double sigmaCount;
        private double maxError;

        private readonly Color deviationCircleDefaultColor = Color.Green;
        private readonly Color deviationCircleAlertColor = Color.Orange;
        //*************************************************************************

        public PositionErrorScatterChartLogic(Chart chartControl)
        {
            this.chartControl = chartControl;
            chartControl.Series.Clear();

            positionErrorsList      = new List<IPolarPositionErrorMetric>();
            positionMeanError       = new List<IPolarPositionErrorMetric> {new PolarPoint(0, 0)};
            deviationCirclePoints   = new List<IPolarPositionErrorMetric>();
            maxErrorCirclePoints    = new List<IPolarPositionErrorMetric>();
            var chartType = SeriesChartType.Polar;

            posErrorSeries = new Series
            {
                ChartType = chartType,
                MarkerStyle = MarkerStyle.Circle,
                Color = Color.LightBlue,
                LegendText = GsgUiTranslation.PositionErrorScatterChartPositionErrorSeries()
            };
            // Marker style draws the points without connecting lines. The two circle series keep
            // the default style so their points form outlines.
            posErrorSeries.SetCustomProperty(
                "PolarDrawingStyle",
                "Marker");
            chartControl.Series.Add(posErrorSeries);

            centerPointSeries = new Series
            {
                ChartType = chartType,
                MarkerStyle = MarkerStyle.Circle,
                Color = Color.Green,
                MarkerSize = 5,
                LegendText = GsgUiTranslation.PositionErrorScatterChartMeanPositionError()
            };
            centerPointSeries.SetCustomProperty(
                "PolarDrawingStyle",
                "Marker");
            chartControl.Series.Add(centerPointSeries);

            deviationCircleSeries = new Series
            {
                ChartType   = chartType,
                BorderWidth = 2,
                Color       = deviationCircleDefaultColor,
                LegendText  = GsgUiTranslation.PositionErrorScatterChartConfidenceInterval()
            };
            chartControl.Series.Add(deviationCircleSeries);

            maxErrorCircleSeries = new Series
            {
                ChartType       = chartType,
                BorderWidth     = 2,
                Color           = Color.Red,
                BorderDashStyle = ChartDashStyle.Dot,
                Enabled         = false,
                LegendText      = GsgUiTranslation.PositionErrorScatterChartErrorLimit()
            };
            chartControl.Series.Add(maxErrorCircleSeries);
            

            var chartArea = new ChartArea
                                {
                                    Name            = "ChartArea1",
                                    BackColor       = Color.White,
                                    BorderColor     = Color.FromArgb(26, 59, 105),
                                    BorderWidth     = 0,
                                    AxisX           = new Axis(),
                                    AxisY           = new Axis()
                                };
            chartControl.ChartAreas.Clear();
            chartControl.ChartAreas.Add(chartArea);
            // On a polar chart the X axis is the angle, so this gives grid spokes every 90
            // degrees. Their labels are turned off.
            chartControl.ChartAreas[0].AxisX.Interval = 90;
            chartControl.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
            var gridColor = Color.LightGray;
            chartControl.ChartAreas[0].AxisX.MajorGrid.LineColor = gridColor;
            chartControl.ChartAreas[0].AxisY.MajorGrid.LineColor = gridColor;
            chartControl.ChartAreas[0].AxisY.LineColor           = gridColor;
            chartControl.ChartAreas[0].AxisY.MajorGrid.Enabled   = true;
            chartControl.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartControl.BackColor     = Color.Transparent;
            chartControl.AntiAliasing  = AntiAliasingStyles.All;

            chartControl.Legends.Clear();
            var legend = new Legend
                             {
                                 Docking     = Docking.Bottom,
                                 Alignment   = StringAlignment.Center
                             };
            chartControl.Legends.Add(legend);

            // Nothing has been set yet, so this binds the empty list to every series.
            Refresh();
        }

        /// <summary>
        /// Setting this does not redraw the chart; call Refresh afterwards. Refresh enumerates the
        /// sequence once for Any and again when binding.
        /// </summary>
        public IEnumerable<IPolarPositionErrorMetric> DataSource
        {
            get { return positionErrorsList; }
            set { positionErrorsList = value; }
        }

        /// <summary>
        /// Rebuilds the limit circle centred on the origin but does not refresh the chart or
        /// recolour the deviation circle. Those effects come from the next SetMeanAndStdDeviation
        /// and Refresh calls.
        /// </summary>
        public void SetLimits(double maxError, double sigmaCount)
        {
            this.maxError    = maxError;
            this.sigmaCount  = sigmaCount;
            FillListWithCirclePoints(maxErrorCirclePoints, 0, 0, maxError);
        }

        public void SetMeanAndStdDeviation(double meanX, double meanY, double stdDev)
        {
            positionMeanError[0] = PolarPoint.CreateFromXY(meanX, meanY);
            // The circle radius is stdDev scaled by sigmaCount. For example, stdDev 2 with
            // sigmaCount 3 gives a radius of 6.
            double deviation = stdDev * sigmaCount;
            FillListWithCirclePoints(deviationCirclePoints, meanX, meanY, deviation);
            // This is the largest distance from the origin that the deviation circle reaches: the
            // mean's distance plus the radius. For example, a mean of (3, 4) is 5 from the origin,
            // plus 6 gives 11, so with maxError 10 the circle turns orange.
            var furthestError = Math.Sqrt((meanX*meanX) + (meanY*meanY)) + deviation;
            deviationCircleSeries.Color = furthestError > maxError
                                              ? deviationCircleAlertColor
                                              : deviationCircleDefaultColor;
        }

        /// <summary>
        /// Unlike the other setters, this one redraws the chart immediately.
        /// </summary>
        public void SetMaxErrorCircleEnabled(bool enabled)
        {
            maxErrorCircleSeries.Enabled = enabled;
            Refresh();
        }

        /// <summary>
        /// Renders the chart as currently bound into PNG bytes. The memory stream is disposed after
        /// the copy is taken.
        /// </summary>
        public byte[] GetPngImageData()
        {
            using (var stream = new MemoryStream())
            {
                chartControl.SaveImage(stream, ChartImageFormat.Png);
                var result = stream.ToArray();
                return result;
            }
        }
        //*************************************************************************

        private static void FillListWithCirclePoints(IList<IPolarPositionErrorMetric> list,
                                                     double xCenter,
                                                     double yCenter,
                                                     double radius)
        {
            // The list is cleared first so old points never mix with new ones. A negative radius
            // therefore leaves the list empty.
            list.Clear();
            if (radius < 0)
                return;

            // Steps of π/100 across the full turn give about 200 points around the ring. A zero
            // radius gives the same number of points, all on the centre.
            const double stepRad = Math.PI/100;
            for (double angleRad = 0; angleRad <= (2*Math.PI); angleRad += stepRad)
            {
                double x = xCenter + (radius * Math.Cos(angleRad));
                double y = yCenter + (radius * Math.Sin(angleRad));

                list.Add(PolarPoint.CreateFromXY(x, y));
            }
        }

        public void Refresh()
        {
            // Both circles are shown only when both limits are positive. The deviation circle also
            // depends on SetMeanAndStdDeviation having filled its list.
            bool hasLimits = sigmaCount > 0 && maxError > 0;
            bool hasData = positionErrorsList.Any();

            // Field names come from the metadata helper. DataBind takes X from the angle field and
            // Y from the length field, which is how a polar series expects angle and radius.
            var angleProperty = PolarPositionErrorMetricMetadata.GetAngleDegFieldName();
            var lengthProperty = PolarPositionErrorMetricMetadata.GetLengthFieldName();
            posErrorSeries.Points.DataBind(
                hasData ? positionErrorsList : emptyPositionErrorList, angleProperty, lengthProperty, "");
            // The mean marker is shown only when there is error data, even if a mean has already
            // been set.
            centerPointSeries.Points.DataBind(
                hasData ? positionMeanError : emptyPositionErrorList, angleProperty, lengthProperty, "");
            deviationCircleSeries.Points.DataBind(
                hasLimits ? deviationCirclePoints : emptyPositionErrorList, angleProperty, lengthProperty, "");
            maxErrorCircleSeries.Points.DataBind(
                hasLimits ? maxErrorCirclePoints : emptyPositionErrorList, angleProperty, lengthProperty, "");
        }
    }
}
