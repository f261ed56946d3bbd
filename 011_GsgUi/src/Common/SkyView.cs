using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using TalriTiaNmea.BaseTypes;
using TalriTiaNmea.Messages;

namespace GsgUi.Common
{
	/// <summary>
	/// Polar plot of the satellites in view: north up, azimuth clockwise, the zenith in the centre
	/// and the horizon on the outer circle. A satellite with a signal (SNR above 0) is drawn filled,
	/// one without as a ring; one without azimuth or elevation is not drawn.
	/// </summary>
	public class SkyView : UserControl
	{
		const int PlotMargin = 16;
		const int SatelliteSize = 14;

		List<SatelliteInfo> satellites = new List<SatelliteInfo>();

		public SkyView()
		{
			DoubleBuffered = true;
			ResizeRedraw = true;
			BackColor = Color.White;
		}

		/// <summary>
		/// Shows the given satellites in place of the previous ones; may be called from any thread.
		/// </summary>
		public void updateSatellites(List<SatelliteInfo> newSatellites)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Action(() => updateSatellites(newSatellites)));
				return;
			}
			satellites = newSatellites == null ? new List<SatelliteInfo>() : newSatellites.Where(s => s != null).ToList();
			Invalidate();
		}

		public void ClearSatellites()
		{
			updateSatellites(null);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			float radius = Math.Min(ClientSize.Width, ClientSize.Height) / 2f - PlotMargin;
			if (radius <= 0)
				return;
			var centre = new PointF(ClientSize.Width / 2f, ClientSize.Height / 2f);
			var g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;

			DrawGrid(g, centre, radius);
			foreach (var satellite in satellites)
			{
				if (satellite.Azimuth.HasValue && satellite.Elevation.HasValue)
					DrawSatellite(g, satellite, ToPoint(centre, radius, satellite.Azimuth.Value, satellite.Elevation.Value));
			}
		}

		/// <summary>
		/// Elevation 90 is the centre, 0 the outer circle; e.g. azimuth 90 and elevation 0 lies on
		/// the right edge.
		/// </summary>
		static PointF ToPoint(PointF centre, float radius, double azimuth, double elevation)
		{
			double r = radius * (90 - Math.Max(0, Math.Min(90, elevation))) / 90;
			double a = azimuth * Math.PI / 180;
			return new PointF((float)(centre.X + r * Math.Sin(a)), (float)(centre.Y - r * Math.Cos(a)));
		}

		void DrawGrid(Graphics g, PointF centre, float radius)
		{
			using (var pen = new Pen(Color.LightGray))
			using (var brush = new SolidBrush(Color.Gray))
			{
				// Circles at elevations 0, 30 and 60 degrees.
				for (int elevation = 0; elevation < 90; elevation += 30)
				{
					float r = radius * (90 - elevation) / 90;
					g.DrawEllipse(pen, centre.X - r, centre.Y - r, 2 * r, 2 * r);
				}
				g.DrawLine(pen, centre.X - radius, centre.Y, centre.X + radius, centre.Y);
				g.DrawLine(pen, centre.X, centre.Y - radius, centre.X, centre.Y + radius);

				var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
				float offset = radius + PlotMargin / 2f;
				g.DrawString("N", Font, brush, centre.X, centre.Y - offset, format);
				g.DrawString("S", Font, brush, centre.X, centre.Y + offset, format);
				g.DrawString("E", Font, brush, centre.X + offset, centre.Y, format);
				g.DrawString("W", Font, brush, centre.X - offset, centre.Y, format);
			}
		}

		void DrawSatellite(Graphics g, SatelliteInfo satellite, PointF point)
		{
			var rect = new RectangleF(point.X - SatelliteSize / 2f, point.Y - SatelliteSize / 2f, SatelliteSize, SatelliteSize);
			var color = GetSystemColor(satellite.Id.Gnss);
			if (satellite.Snr.HasValue && satellite.Snr.Value > 0)
			{
				using (var brush = new SolidBrush(color))
					g.FillEllipse(brush, rect);
			}
			using (var pen = new Pen(color, 2))
				g.DrawEllipse(pen, rect);
			using (var brush = new SolidBrush(ForeColor))
				g.DrawString(satellite.Id.ToString(), Font, brush, rect.Right, rect.Top);
		}

		static Color GetSystemColor(GnssType gnss)
		{
			switch (gnss)
			{
				case GnssType.Gps: return Color.RoyalBlue;
				case GnssType.Glonass: return Color.Firebrick;
				case GnssType.Galileo: return Color.ForestGreen;
				case GnssType.Beidou: return Color.DarkOrange;
				case GnssType.Sbas: return Color.DimGray;
				case GnssType.Qzss: return Color.MediumOrchid;
				case GnssType.Irnss: return Color.Teal;
				default: return Color.Black;
			}
		}
	}
}
