// Stands in for the framework's System.Windows.Forms.DataVisualization chart assembly, which Mono ships
// only as a skeleton that throws. Draws a chart plainly: background, per area the grid, strip lines,
// series (lines, step lines, markers, box plots, or polar), axes with labels and titles, then the legend.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    internal static class ChartRenderer
    {
        /// <summary>
        /// Colours, in order, of series that set none (the BrightPastel palette).
        /// </summary>
        private static readonly Color[] BrightPastel =
        {
            Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10),
            Color.FromArgb(5, 100, 146), Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105),
            Color.FromArgb(255, 227, 130), Color.FromArgb(18, 156, 221), Color.FromArgb(202, 107, 75),
            Color.FromArgb(0, 92, 219), Color.FromArgb(243, 210, 136), Color.FromArgb(80, 99, 129),
        };

        /// <summary>
        /// Nice tick spacings on a time axis, in seconds.
        /// </summary>
        private static readonly int[] TimeSteps =
            { 1, 2, 5, 10, 15, 30, 60, 120, 300, 600, 900, 1800, 3600, 7200, 10800, 21600, 43200, 86400 };

        private class AreaLayout
        {
            public ChartArea Area;
            public List<Series> Series;
            public RectangleF Box;
            public RectangleF Plot;
            public bool IsDate;
            public bool IsPolar;
            public double XMin, XMax, YMin, YMax;
            public List<double> XTicks, YTicks;

            public float X(double value)
            {
                return Clamp(Plot.Left + (value - XMin) / (XMax - XMin) * Plot.Width);
            }

            public float Y(double value)
            {
                return Clamp(Plot.Bottom - (value - YMin) / (YMax - YMin) * Plot.Height);
            }

            /// <summary>
            /// Polar point: the angle in degrees clockwise from the top, the length along the radius.
            /// </summary>
            public PointF Polar(double angleDeg, double length)
            {
                double radius = Plot.Width / 2 * length / YMax;
                double rad = angleDeg * Math.PI / 180;
                return new PointF(Clamp(Plot.X + Plot.Width / 2 + radius * Math.Sin(rad)),
                    Clamp(Plot.Y + Plot.Height / 2 - radius * Math.Cos(rad)));
            }

            private static float Clamp(double pixel)
            {
                return (float)Math.Max(-100000, Math.Min(100000, pixel));
            }
        }

        public static void Draw(Chart chart, Graphics g, Rectangle bounds)
        {
            g.SmoothingMode = chart.AntiAliasing == AntiAliasingStyles.None ? SmoothingMode.None : SmoothingMode.AntiAlias;
            FillBack(g, bounds, chart.BackColor, chart.BackSecondaryColor, chart.BackGradientStyle);
            Font font = chart.Font;

            // The legend takes the bottom rows unless it has its own position.
            RectangleF rest = bounds;
            RectangleF legendBounds = RectangleF.Empty;
            Legend legend = chart.Legends.FirstOrDefault();
            List<List<Series>> legendRows = null;
            List<Series> listed = chart.Series.Where(s => s.Enabled && s.IsVisibleInLegend).ToList();
            if (legend != null && listed.Count > 0)
            {
                legendRows = LegendRows(g, font, listed, bounds.Width - 10);
                if (legend.Position.Auto)
                {
                    float height = legendRows.Count * (font.Height + 4) + 6;
                    legendBounds = new RectangleF(bounds.X, bounds.Bottom - height, bounds.Width, height);
                    rest.Height -= height;
                }
                else
                {
                    legendBounds = legend.Position.ToRectangle(bounds);
                }
            }

            // Auto-placed areas share the rest of the height, one above the other.
            List<ChartArea> areas = chart.ChartAreas.Where(a => a.Visible).ToList();
            int autoCount = areas.Count(a => a.Position.Auto);
            int autoIndex = 0;
            List<AreaLayout> layouts = new List<AreaLayout>();
            foreach (ChartArea area in areas)
            {
                RectangleF box = area.Position.Auto
                    ? new RectangleF(rest.X, rest.Y + rest.Height * autoIndex++ / autoCount, rest.Width, rest.Height / autoCount)
                    : area.Position.ToRectangle(bounds);
                layouts.Add(Layout(chart, area, g, font, box));
            }
            foreach (AreaLayout layout in layouts)
            {
                ChartArea area = layout.Area;
                AreaLayout target = layouts.FirstOrDefault(t => t != layout && t.Area.Name == area.AlignWithChartArea);
                if (target != null && (area.AlignmentOrientation & AreaAlignmentOrientations.Horizontal) != 0
                    && (area.AlignmentStyle & AreaAlignmentStyles.PlotPosition) != 0)
                {
                    layout.Plot = new RectangleF(layout.Plot.X, target.Plot.Y, layout.Plot.Width, target.Plot.Height);
                }
                area.PlotRectangle = layout.Plot;
                area.DrawnAsPolar = layout.IsPolar;
                area.DrawnXMinimum = layout.XMin;
                area.DrawnXMaximum = layout.XMax;
                area.DrawnYMinimum = layout.YMin;
                area.DrawnYMaximum = layout.YMax;
            }
            using (Brush text = new SolidBrush(chart.ForeColor))
            {
                foreach (AreaLayout layout in layouts)
                {
                    if (layout.IsPolar)
                    {
                        DrawPolar(chart, g, font, text, layout);
                    }
                    else
                    {
                        DrawCartesian(chart, g, font, text, layout);
                    }
                }
                if (legendRows != null)
                {
                    DrawLegend(chart, g, font, text, legend, legendBounds, legendRows);
                }
            }
        }

        private static AreaLayout Layout(Chart chart, ChartArea area, Graphics g, Font font, RectangleF box)
        {
            AreaLayout layout = new AreaLayout { Area = area, Box = box };
            ChartArea first = chart.ChartAreas.FirstOrDefault();
            layout.Series = chart.Series.Where(s => s.Enabled
                && (chart.ChartAreas.FirstOrDefault(a => a.Name == s.ChartArea) ?? first) == area).ToList();
            layout.IsPolar = layout.Series.Any(s => s.ChartType == SeriesChartType.Polar);
            layout.IsDate = layout.Series.Any(s => s.XValueType == ChartValueType.DateTime);
            List<DataPoint> points = layout.Series.SelectMany(s => s.Points).Where(p => !p.IsEmpty).ToList();
            Range(area.AxisY, points.SelectMany(p => p.YValues), true, out layout.YMin, out layout.YMax);
            Axis axisX = area.AxisX;
            Axis axisY = area.AxisY;

            if (layout.IsPolar)
            {
                // Radius from 0, rounded up to a whole ring step unless the maximum is set.
                layout.YMin = 0;
                double ring = NiceStep(layout.YMax / 4);
                if (double.IsNaN(axisY.Maximum))
                {
                    layout.YMax = Math.Ceiling(layout.YMax / ring - 1e-9) * ring;
                }
                layout.YTicks = Ticks(0, layout.YMax, axisY.Interval, 4, false);
                layout.XMin = 0;
                layout.XMax = 360;
                float size = Math.Max(1, Math.Min(box.Width, box.Height) - 2 * (font.Height + 6));
                layout.Plot = new RectangleF(box.X + (box.Width - size) / 2, box.Y + (box.Height - size) / 2, size, size);
                return layout;
            }

            Range(axisX, points.Select(p => p.XValue), false, out layout.XMin, out layout.XMax);
            Font titleFont = axisX.TitleFont ?? font;
            float top = box.Top + font.Height / 2 + 4;
            float bottom = box.Bottom - 4 - (axisX.LabelStyle.Enabled ? font.Height + 4 : 0)
                - (!string.IsNullOrEmpty(axisX.Title) ? titleFont.Height + 2 : 0);
            int yCount = axisY.IntervalAutoMode == IntervalAutoMode.VariableCount ? Math.Max(2, (int)((bottom - top) / 40)) : 5;
            layout.YTicks = Ticks(layout.YMin, layout.YMax, axisY.Interval, yCount, false);

            float labelWidth = axisY.LabelStyle.Enabled && layout.YTicks.Count > 0
                ? layout.YTicks.Max(v => g.MeasureString(LabelText(v, axisY.LabelStyle.Format, false), font).Width) : 0;
            // Room for the Y labels and title, and for half an X label at either end.
            float halfXLabel = axisX.LabelStyle.Enabled
                ? g.MeasureString(LabelText(layout.XMax, axisX.LabelStyle.Format, layout.IsDate), font).Width / 2 : 0;
            float left = box.Left + 4 + Math.Max(halfXLabel, labelWidth + (!string.IsNullOrEmpty(axisY.Title) ? (axisY.TitleFont ?? font).Height + 4 : 0));
            float right = box.Right - 10 - halfXLabel;
            layout.Plot = RectangleF.FromLTRB(left, top, Math.Max(left + 1, right), Math.Max(top + 1, bottom));

            double interval = axisX.Interval;
            if (layout.IsDate && axisX.IntervalType == DateTimeIntervalType.Seconds)
            {
                interval /= 86400;
            }
            layout.XTicks = Ticks(layout.XMin, layout.XMax, interval, Math.Max(2, (int)(layout.Plot.Width / 90)), layout.IsDate);
            return layout;
        }

        /// <summary>
        /// The zoomed view, else the set limits with the data filling in the automatic ones.
        /// </summary>
        private static void Range(Axis axis, IEnumerable<double> values, bool isValueAxis, out double min, out double max)
        {
            if (axis.ScaleView.IsZoomed)
            {
                min = axis.ScaleView.ViewMinimum;
                max = axis.ScaleView.ViewMaximum;
                return;
            }
            double dataMin = double.PositiveInfinity;
            double dataMax = double.NegativeInfinity;
            foreach (double value in values.Where(v => !double.IsNaN(v) && !double.IsInfinity(v)))
            {
                dataMin = Math.Min(dataMin, value);
                dataMax = Math.Max(dataMax, value);
            }
            if (dataMin > dataMax)
            {
                dataMin = 0;
                dataMax = 1;
            }
            if (isValueAxis && axis.IsStartedFromZero)
            {
                dataMin = Math.Min(dataMin, 0);
                dataMax = Math.Max(dataMax, 0);
            }
            if (dataMax <= dataMin)
            {
                dataMax = dataMin + 1;
            }
            if (axis.IsRounded)
            {
                double step = NiceStep((dataMax - dataMin) / 5);
                dataMin = Math.Floor(dataMin / step) * step;
                dataMax = Math.Ceiling(dataMax / step) * step;
            }
            min = double.IsNaN(axis.Minimum) ? dataMin : axis.Minimum;
            max = double.IsNaN(axis.Maximum) ? dataMax : axis.Maximum;
            if (max <= min)
            {
                max = min + 1;
            }
        }

        /// <summary>
        /// Multiples of the interval (or of a nice step giving about count ticks) within min..max.
        /// </summary>
        private static List<double> Ticks(double min, double max, double interval, int count, bool isDate)
        {
            double raw = (max - min) / count;
            double step = interval > 0 ? interval
                : isDate && raw * 86400 <= TimeSteps[TimeSteps.Length - 1] ? TimeSteps.First(s => s >= raw * 86400) / 86400.0
                : NiceStep(raw);
            List<double> ticks = new List<double>();
            double first = Math.Ceiling(min / step - 1e-9);
            for (int k = 0; k < 1000; k++)
            {
                double value = (first + k) * step;
                if (value > max + step * 1e-9)
                {
                    break;
                }
                ticks.Add(value);
            }
            return ticks;
        }

        /// <summary>
        /// 1, 2 or 5 times a power of ten, at least raw.
        /// </summary>
        private static double NiceStep(double raw)
        {
            if (!(raw > 0) || double.IsInfinity(raw))
            {
                return 1;
            }
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double normal = raw / magnitude;
            return (normal <= 1 ? 1 : normal <= 2 ? 2 : normal <= 5 ? 5 : 10) * magnitude;
        }

        private static string LabelText(double value, string format, bool isDate)
        {
            if (isDate && value > -657435 && value < 2958466)
            {
                return DateTime.FromOADate(value).ToString(string.IsNullOrEmpty(format) ? "G" : format);
            }
            return Math.Round(value, 10).ToString(format);
        }

        private static void DrawCartesian(Chart chart, Graphics g, Font font, Brush text, AreaLayout layout)
        {
            ChartArea area = layout.Area;
            Axis axisX = area.AxisX;
            Axis axisY = area.AxisY;
            RectangleF plot = layout.Plot;
            FillBack(g, plot, area.BackColor, Color.Empty, GradientStyle.None);

            if (axisX.MajorGrid.Enabled)
            {
                using (Pen pen = GridPen(axisX.MajorGrid))
                {
                    layout.XTicks.ForEach(v => g.DrawLine(pen, layout.X(v), plot.Top, layout.X(v), plot.Bottom));
                }
            }
            if (axisY.MajorGrid.Enabled)
            {
                using (Pen pen = GridPen(axisY.MajorGrid))
                {
                    layout.YTicks.ForEach(v => g.DrawLine(pen, plot.Left, layout.Y(v), plot.Right, layout.Y(v)));
                }
            }

            GraphicsState state = g.Save();
            g.SetClip(plot);
            foreach (StripLine strip in axisX.StripLines)
            {
                DrawStripLine(g, layout, strip);
            }
            foreach (Series series in layout.Series)
            {
                if (series.ChartType == SeriesChartType.BoxPlot)
                {
                    DrawBoxes(chart, g, layout, series);
                }
                else
                {
                    DrawSeries(g, series, SeriesColor(chart, series), true,
                        p => new PointF(layout.X(p.XValue), layout.Y(p.YValues[0])));
                }
            }
            g.Restore(state);

            using (Pen pen = new Pen(axisY.LineColor))
            {
                g.DrawLine(pen, plot.Left, plot.Top, plot.Left, plot.Bottom);
            }
            using (Pen pen = new Pen(axisX.LineColor))
            {
                g.DrawLine(pen, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            }

            StringFormat centered = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            if (axisX.LabelStyle.Enabled)
            {
                float y = plot.Bottom + 2 + font.Height / 2f;
                if (axisX.CustomLabels.Count > 0)
                {
                    foreach (CustomLabel label in axisX.CustomLabels)
                    {
                        g.DrawString(label.Text, font, text, layout.X((label.FromPosition + label.ToPosition) / 2), y, centered);
                    }
                }
                else
                {
                    foreach (double v in Labelled(layout.XTicks, layout.XMin, layout.XMax, axisX.LabelStyle))
                    {
                        g.DrawString(LabelText(v, axisX.LabelStyle.Format, layout.IsDate), font, text, layout.X(v), y, centered);
                    }
                }
            }
            if (axisY.LabelStyle.Enabled)
            {
                StringFormat right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
                foreach (double v in Labelled(layout.YTicks, layout.YMin, layout.YMax, axisY.LabelStyle))
                {
                    g.DrawString(LabelText(v, axisY.LabelStyle.Format, false), font, text, plot.Left - 3, layout.Y(v), right);
                }
            }
            if (!string.IsNullOrEmpty(axisX.Title))
            {
                Font titleFont = axisX.TitleFont ?? font;
                float y = plot.Bottom + 4 + (axisX.LabelStyle.Enabled ? font.Height + 4 : 0) + titleFont.Height / 2f;
                g.DrawString(axisX.Title, titleFont, text, plot.Left + plot.Width / 2, y, centered);
            }
            if (!string.IsNullOrEmpty(axisY.Title))
            {
                Font titleFont = axisY.TitleFont ?? font;
                GraphicsState titleState = g.Save();
                g.TranslateTransform(layout.Box.Left + 4 + titleFont.Height / 2f, plot.Top + plot.Height / 2);
                g.RotateTransform(-90);
                g.DrawString(axisY.Title, titleFont, text, 0, 0, centered);
                g.Restore(titleState);
            }

            if (area.BorderWidth > 0 && area.BorderDashStyle != ChartDashStyle.NotSet && area.BorderColor.A > 0)
            {
                using (Pen pen = new Pen(area.BorderColor, area.BorderWidth) { DashStyle = Dash(area.BorderDashStyle) })
                {
                    g.DrawRectangle(pen, plot.X, plot.Y, plot.Width, plot.Height);
                }
            }
        }

        private static void DrawPolar(Chart chart, Graphics g, Font font, Brush text, AreaLayout layout)
        {
            ChartArea area = layout.Area;
            RectangleF plot = layout.Plot;
            FillBack(g, plot, area.BackColor, Color.Empty, GradientStyle.None);
            PointF center = layout.Polar(0, 0);
            if (area.AxisY.MajorGrid.Enabled)
            {
                using (Pen pen = GridPen(area.AxisY.MajorGrid))
                {
                    foreach (double length in layout.YTicks.Where(v => v > 0))
                    {
                        float radius = center.Y - layout.Polar(0, length).Y;
                        g.DrawEllipse(pen, center.X - radius, center.Y - radius, 2 * radius, 2 * radius);
                    }
                }
            }
            if (area.AxisX.MajorGrid.Enabled)
            {
                double step = area.AxisX.Interval > 0 ? area.AxisX.Interval : 30;
                using (Pen pen = GridPen(area.AxisX.MajorGrid))
                {
                    for (double angle = 0; angle < 360; angle += step)
                    {
                        g.DrawLine(pen, center, layout.Polar(angle, layout.YMax));
                    }
                }
            }
            using (Pen pen = new Pen(area.AxisX.LineColor))
            {
                g.DrawEllipse(pen, plot.X, plot.Y, plot.Width, plot.Height);
            }
            if (area.AxisY.LabelStyle.Enabled)
            {
                // Ring values up the top spoke.
                foreach (double length in layout.YTicks)
                {
                    g.DrawString(LabelText(length, area.AxisY.LabelStyle.Format, false), font, text,
                        center.X + 2, layout.Polar(0, length).Y - font.Height);
                }
            }
            foreach (Series series in layout.Series)
            {
                // "PolarDrawingStyle" = "Marker" draws the points unjoined.
                DrawSeries(g, series, SeriesColor(chart, series), series["PolarDrawingStyle"] != "Marker",
                    p => layout.Polar(p.XValue, p.YValues[0]));
            }
        }

        /// <summary>
        /// Joins the points (in steps for StepLine), breaking at empty points, then draws the markers.
        /// </summary>
        private static void DrawSeries(Graphics g, Series series, Color color, bool joined, Func<DataPoint, PointF> place)
        {
            List<PointF> placed = new List<PointF>();
            List<PointF> run = new List<PointF>();
            using (Pen pen = new Pen(color, Math.Max(1, series.BorderWidth)) { DashStyle = Dash(series.BorderDashStyle) })
            {
                for (int i = 0; i < series.Points.Count; i++)
                {
                    DataPoint point = series.Points[i];
                    if (point.IsEmpty || point.YValues.Length == 0)
                    {
                        DrawRun(g, pen, run);
                        continue;
                    }
                    PointF pixel = place(point);
                    placed.Add(pixel);
                    if (!joined)
                    {
                        continue;
                    }
                    if (series.ChartType == SeriesChartType.StepLine && run.Count > 0)
                    {
                        run.Add(new PointF(pixel.X, run[run.Count - 1].Y));
                    }
                    run.Add(pixel);
                }
                DrawRun(g, pen, run);
            }
            if (series.MarkerStyle == MarkerStyle.Circle)
            {
                float size = series.MarkerSize;
                using (Brush brush = new SolidBrush(color))
                {
                    placed.ForEach(p => g.FillEllipse(brush, p.X - size / 2, p.Y - size / 2, size, size));
                }
            }
        }

        private static void DrawRun(Graphics g, Pen pen, List<PointF> run)
        {
            if (run.Count > 1)
            {
                g.DrawLines(pen, run.ToArray());
            }
            run.Clear();
        }

        /// <summary>
        /// Box plot: Y values are lower and upper whisker, then lower and upper box; the box is at most
        /// "MaxPixelPointWidth" wide. Median and average are not drawn.
        /// </summary>
        private static void DrawBoxes(Chart chart, Graphics g, AreaLayout layout, Series series)
        {
            float width = Math.Abs(layout.X(1) - layout.X(0)) * 0.8f;
            float maxWidth;
            if (float.TryParse(series["MaxPixelPointWidth"], out maxWidth))
            {
                width = Math.Min(width, maxWidth);
            }
            using (Pen pen = new Pen(series.BorderColor.IsEmpty ? Color.Black : series.BorderColor, Math.Max(1, series.BorderWidth)))
            {
                foreach (DataPoint point in series.Points.Where(p => !p.IsEmpty && p.YValues.Length >= 4))
                {
                    float x = layout.X(point.XValue);
                    float lowerWhisker = layout.Y(point.YValues[0]);
                    float upperWhisker = layout.Y(point.YValues[1]);
                    g.DrawLine(pen, x, lowerWhisker, x, upperWhisker);
                    g.DrawLine(pen, x - width / 4, lowerWhisker, x + width / 4, lowerWhisker);
                    g.DrawLine(pen, x - width / 4, upperWhisker, x + width / 4, upperWhisker);
                    float lowerBox = layout.Y(point.YValues[2]);
                    float upperBox = layout.Y(point.YValues[3]);
                    RectangleF box = RectangleF.FromLTRB(x - width / 2, Math.Min(lowerBox, upperBox), x + width / 2, Math.Max(lowerBox, upperBox));
                    FillBack(g, box, point.Color.IsEmpty ? SeriesColor(chart, series) : point.Color, point.BackSecondaryColor, point.BackGradientStyle);
                    g.DrawRectangle(pen, box.X, box.Y, box.Width, box.Height);
                }
            }
        }

        private static void DrawStripLine(Graphics g, AreaLayout layout, StripLine strip)
        {
            double value = strip.IntervalOffset;
            if (strip.Interval > 0 && value < layout.XMin)
            {
                value += Math.Floor((layout.XMin - value) / strip.Interval) * strip.Interval;
            }
            for (int k = 0; k < 1000 && value <= layout.XMax; k++)
            {
                float left = layout.X(value);
                float right = layout.X(value + strip.StripWidth);
                FillBack(g, RectangleF.FromLTRB(left, layout.Plot.Top, right, layout.Plot.Bottom), strip.BackColor, Color.Empty, GradientStyle.None);
                if (strip.BorderWidth > 0 && strip.BorderColor.A > 0)
                {
                    using (Pen pen = new Pen(strip.BorderColor, strip.BorderWidth))
                    {
                        g.DrawLine(pen, left, layout.Plot.Top, left, layout.Plot.Bottom);
                        if (right > left)
                        {
                            g.DrawLine(pen, right, layout.Plot.Top, right, layout.Plot.Bottom);
                        }
                    }
                }
                if (!(strip.Interval > 0))
                {
                    break;
                }
                value += strip.Interval;
            }
        }

        /// <summary>
        /// The ticks that get a label: all, or without the two ends when end labels are hidden.
        /// </summary>
        private static IEnumerable<double> Labelled(List<double> ticks, double min, double max, LabelStyle style)
        {
            double tolerance = (max - min) * 1e-9;
            return ticks.Where(v => style.IsEndLabelVisible || (v - min > tolerance && max - v > tolerance));
        }

        /// <summary>
        /// Greedy rows of legend items that fit the width.
        /// </summary>
        private static List<List<Series>> LegendRows(Graphics g, Font font, List<Series> listed, float width)
        {
            List<List<Series>> rows = new List<List<Series>> { new List<Series>() };
            float used = 0;
            foreach (Series series in listed)
            {
                float itemWidth = LegendItemWidth(g, font, series);
                if (used + itemWidth > width && rows[rows.Count - 1].Count > 0)
                {
                    rows.Add(new List<Series>());
                    used = 0;
                }
                rows[rows.Count - 1].Add(series);
                used += itemWidth;
            }
            return rows;
        }

        private static string LegendText(Series series)
        {
            return string.IsNullOrEmpty(series.LegendText) ? series.Name : series.LegendText;
        }

        private static float LegendItemWidth(Graphics g, Font font, Series series)
        {
            return 24 + g.MeasureString(LegendText(series), font).Width + 10;
        }

        /// <summary>
        /// Each item: a short line in the series' colour (a dot for unjoined markers) and its text.
        /// </summary>
        private static void DrawLegend(Chart chart, Graphics g, Font font, Brush text, Legend legend, RectangleF box, List<List<Series>> rows)
        {
            FillBack(g, box, legend.BackColor, Color.Empty, GradientStyle.None);
            float lineHeight = font.Height + 4;
            float y = box.Top + 3;
            foreach (List<Series> row in rows)
            {
                float rowWidth = row.Sum(s => LegendItemWidth(g, font, s));
                float x = legend.Alignment == StringAlignment.Center ? box.Left + (box.Width - rowWidth) / 2
                    : legend.Alignment == StringAlignment.Far ? box.Right - rowWidth - 5 : box.Left + 5;
                foreach (Series series in row)
                {
                    Color color = SeriesColor(chart, series);
                    float middle = y + lineHeight / 2;
                    if (series.ChartType == SeriesChartType.Polar && series["PolarDrawingStyle"] == "Marker")
                    {
                        using (Brush brush = new SolidBrush(color))
                        {
                            g.FillEllipse(brush, x + 7, middle - 4, 8, 8);
                        }
                    }
                    else
                    {
                        using (Pen pen = new Pen(color, Math.Max(2, series.BorderWidth)) { DashStyle = Dash(series.BorderDashStyle) })
                        {
                            g.DrawLine(pen, x + 2, middle, x + 20, middle);
                        }
                    }
                    g.DrawString(LegendText(series), font, text, x + 24, middle - font.Height / 2f);
                    x += LegendItemWidth(g, font, series);
                }
                y += lineHeight;
            }
        }

        private static Color SeriesColor(Chart chart, Series series)
        {
            if (!series.Color.IsEmpty)
            {
                return series.Color;
            }
            return chart.Palette == ChartColorPalette.None
                ? Color.Black : BrightPastel[Math.Max(0, chart.Series.IndexOf(series)) % BrightPastel.Length];
        }

        private static Pen GridPen(Grid grid)
        {
            return new Pen(grid.LineColor) { DashStyle = Dash(grid.LineDashStyle) };
        }

        private static DashStyle Dash(ChartDashStyle style)
        {
            return style == ChartDashStyle.Dash ? DashStyle.Dash : style == ChartDashStyle.Dot ? DashStyle.Dot : DashStyle.Solid;
        }

        /// <summary>
        /// Fills with the colour, or a gradient to the second colour: top to bottom, or from the sides to
        /// the vertical centre line.
        /// </summary>
        private static void FillBack(Graphics g, RectangleF rect, Color color, Color second, GradientStyle style)
        {
            if (rect.Width <= 0 || rect.Height <= 0 || color.IsEmpty)
            {
                return;
            }
            if (style == GradientStyle.None || second.IsEmpty)
            {
                using (Brush brush = new SolidBrush(color))
                {
                    g.FillRectangle(brush, rect);
                }
                return;
            }
            RectangleF brushRect = RectangleF.Inflate(rect, 1, 1);
            LinearGradientMode mode = style == GradientStyle.TopBottom ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal;
            using (LinearGradientBrush brush = new LinearGradientBrush(brushRect, color, second, mode))
            {
                if (style == GradientStyle.VerticalCenter)
                {
                    brush.InterpolationColors = new ColorBlend { Colors = new[] { color, second, color }, Positions = new[] { 0f, 0.5f, 1f } };
                }
                g.FillRectangle(brush, rect);
            }
        }
    }
}
