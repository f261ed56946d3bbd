// Stands in for the framework's System.Windows.Forms.DataVisualization chart assembly, which Mono ships
// only as a skeleton that throws. The chart control: holds areas, series and legends, draws them
// (ChartRenderer) on screen and into images, and zooms on a mouse selection.
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        private ChartArea selectionArea;
        private Point selectionStart;
        private Rectangle selection;

        public Chart()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            Series = new SeriesCollection(this);
            ChartAreas = new ChartAreaCollection(this);
            Legends = new ChartElementCollection<Legend>(Changed);
            BorderSkin = new BorderSkin();
            Palette = ChartColorPalette.BrightPastel;
            AntiAliasing = AntiAliasingStyles.All;
            BackColor = Color.White;
        }

        public SeriesCollection Series { get; private set; }
        public ChartAreaCollection ChartAreas { get; private set; }
        /// <summary>
        /// The first legend lists the series.
        /// </summary>
        public ChartElementCollection<Legend> Legends { get; private set; }
        public BorderSkin BorderSkin { get; private set; }
        public Color BorderlineColor { get; set; }
        public AntiAliasingStyles AntiAliasing { get; set; }
        /// <summary>
        /// With TopBottom, the background shades from BackColor to this colour.
        /// </summary>
        public Color BackSecondaryColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        /// <summary>
        /// Colours of series that set none; None draws them black.
        /// </summary>
        public ChartColorPalette Palette { get; set; }
        /// <summary>
        /// Items that DataBind reads into the series that name XValueMember and YValueMembers.
        /// </summary>
        public object DataSource { get; set; }

        public void DataBind()
        {
            IEnumerable items = DataSource as IEnumerable;
            if (items == null)
            {
                return;
            }
            foreach (Series series in Series.Where(s => !string.IsNullOrEmpty(s.YValueMembers)))
            {
                series.Points.DataBind(items, series.XValueMember, series.YValueMembers, "");
            }
        }

        /// <summary>
        /// Draws the chart at its current size into the stream.
        /// </summary>
        public void SaveImage(Stream imageStream, ChartImageFormat format)
        {
            using (Bitmap bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    ChartRenderer.Draw(this, graphics, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                }
                bitmap.Save(imageStream, ImageFormat.Png);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Changed();
        }

        /// <summary>
        /// Redraws unless updates of the areas, the series or any series' points are suspended.
        /// </summary>
        internal void Changed()
        {
            if (!ChartAreas.IsSuspended && !Series.IsSuspended && !Series.Any(s => s.Points.IsSuspended))
            {
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ChartRenderer.Draw(this, e.Graphics, ClientRectangle);
            if (selectionArea != null)
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(60, Color.SteelBlue)))
                {
                    e.Graphics.FillRectangle(brush, selection);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            selectionArea = ChartAreas.FirstOrDefault(a => a.Visible && !a.DrawnAsPolar
                && (a.CursorX.IsUserSelectionEnabled || a.CursorY.IsUserSelectionEnabled)
                && a.PlotRectangle.Contains(e.Location));
            selectionStart = e.Location;
            selection = Rectangle.Empty;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (selectionArea == null)
            {
                return;
            }
            // The selection spans the whole plot along an axis that cannot be zoomed.
            RectangleF plot = selectionArea.PlotRectangle;
            int x1 = selectionArea.CursorX.IsUserSelectionEnabled ? Math.Min(selectionStart.X, e.X) : (int)plot.Left;
            int x2 = selectionArea.CursorX.IsUserSelectionEnabled ? Math.Max(selectionStart.X, e.X) : (int)plot.Right;
            int y1 = selectionArea.CursorY.IsUserSelectionEnabled ? Math.Min(selectionStart.Y, e.Y) : (int)plot.Top;
            int y2 = selectionArea.CursorY.IsUserSelectionEnabled ? Math.Max(selectionStart.Y, e.Y) : (int)plot.Bottom;
            selection = Rectangle.Intersect(Rectangle.FromLTRB(x1, y1, x2, y2), Rectangle.Round(plot));
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            ChartArea area = selectionArea;
            selectionArea = null;
            if (area != null && e.Button == MouseButtons.Left)
            {
                RectangleF plot = area.PlotRectangle;
                // Drags of a few pixels are clicks, not selections.
                if (area.CursorX.IsUserSelectionEnabled && selection.Width > 3)
                {
                    double perPixel = (area.DrawnXMaximum - area.DrawnXMinimum) / plot.Width;
                    area.AxisX.ScaleView.Zoom(area.DrawnXMinimum + (selection.Left - plot.Left) * perPixel,
                        area.DrawnXMinimum + (selection.Right - plot.Left) * perPixel);
                }
                if (area.CursorY.IsUserSelectionEnabled && selection.Height > 3)
                {
                    double perPixel = (area.DrawnYMaximum - area.DrawnYMinimum) / plot.Height;
                    area.AxisY.ScaleView.Zoom(area.DrawnYMinimum + (plot.Bottom - selection.Bottom) * perPixel,
                        area.DrawnYMinimum + (plot.Bottom - selection.Top) * perPixel);
                }
                Invalidate();
            }
            base.OnMouseUp(e);
        }
    }
}
