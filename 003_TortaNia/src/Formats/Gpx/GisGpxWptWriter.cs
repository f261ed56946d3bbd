namespace TortaNia.Formats.Gpx
{
	using Base;
	using BaseTypes;
	using System;
	using System.Collections.Generic;
	using System.Text;

	public class GisGpxWptWriter : GisWptWriter
	{
		private GisGpxWptWriter10 writer;
		
		// ------------------------------------------
		/// <summary>
		/// Constructor
		/// </summary>
		public GisGpxWptWriter()
		{
			// The default output is GPX 1.1 waypoints until SetFormat is called.
			SetFormat(GisGpxFormat.Wpt, GisGpxFormatVersion.Version11);
		}

		// ------------------------------------------
		/// <summary>
		/// Returns the gpx file writer
		/// </summary>
		/// <returns></returns>
		public GisGpxWptWriter10 Writer()
		{
			return writer;
		}

		// ------------------------------------------
		/// <summary>
		/// Sets a gpx format and version
		/// </summary>
		/// <param name="format">(see GisGpxFormat)</param>
		/// <param name="formatVersion">(see GisGpxFormatVersion)</param>
		public void SetFormat(GisGpxFormat format, GisGpxFormatVersion formatVersion)
		{
			// Cleared first so that an unsupported version leaves no stale writer behind. Write
			// then refuses with "writer is not set".
			writer = null;
			// Gpx version 10
			if (formatVersion == GisGpxFormatVersion.Version10)
				writer = new GisGpxWptWriter10();
			// Gpx version 11
			else if (formatVersion == GisGpxFormatVersion.Version11)
				writer = new GisGpxWptWriter11();
			else
			{
				StringBuilder builder = new StringBuilder();
				builder.AppendFormat("Unsupported Gpx format {0}, version {1}", format, formatVersion);
				throw new FormatException(builder.ToString());
			}

			// Only the format is copied. Creator, Url and Company on the new writer start empty
			// and must be set through Writer().
			writer.GpxFormat = format;
		}

		// ------------------------------------------
		/// <summary>
		/// Write the point list into the file *.gpx
		/// </summary>
		/// <param name="path">path of the gpx-file to write into</param>
		/// <param name="points">list of points to write into the file</param>
		public override void Write(string path, IList<GisWaypoint> points)
		{
			if (writer == null)
				throw new FormatException("Gpx format writer is not set");

			writer.Write(path, points);
		}

	}
}
