namespace TortaNia.Formats.Gpx
{
	using BaseTypes;
	using System;
	using System.Collections.Generic;
	using System.Xml;

	public class GisGpxWptWriter10 : Base.GisWptWriter
	{
		public string Creator = string.Empty;               // Creator name
		public GisGpxFormat GpxFormat = GisGpxFormat.Wpt;   // Wpt, Trk, Rte

		private DateTime referenceDateTime;                 // date time of the first point

		// ------------------------------------------
		/// <summary>
		/// Get version of gpx format
		/// </summary>
		/// <returns></returns>
		protected virtual string GetVersion()
		{
			return "1.0";
		}

		// ------------------------------------------
		/// <summary>
		/// Get the namespace of the xml file.
		/// See here: http://www.topografix.com/gpx.asp
		/// </summary>
		/// <returns></returns>
		protected virtual string GetXmlNamespace()
		{
			return "http://www.topografix.com/GPX/1/0";
		}
		
		// ------------------------------------------
		/// <summary>
		/// Get the schema location of the xml file.
		/// See here: http://www.topografix.com/gpx.asp
		/// </summary>
		/// <returns></returns>
		protected virtual string GetXmlSchema()
		{
			return "http://www.topografix.com/GPX/1/0 http://www.topografix.com/GPX/1/0/gpx.xsd";
		}

		// ------------------------------------------
		/// <summary>
		/// Write the point list into the file *.gpx
		/// </summary>
		/// <param name="path">path of the gpx-file to write into</param>
		/// <param name="points">list of points to write into the file</param>
		public override void Write(string path, IList<GisWaypoint> points)
		{
			// Writer creation
			ResetCanceled();
			// For an empty list the range becomes 0 to -1.
			SetProgressRange(0, points.Count - 1);
			var set = new XmlWriterSettings { Indent = true, IndentChars = "\t" };
			using (var writer = XmlWriter.Create(path, set))
			{
				writer.WriteStartDocument();
				// Writing the beginning of the xml structure
				writer.WriteStartElement("gpx", GetXmlNamespace());
				writer.WriteAttributeString("version", GetVersion());
				writer.WriteAttributeString("creator", Creator);
				// Declares the xsi prefix before it is used on the next line. The order of the
				// attributes keeps the prefix bound.
				writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
				writer.WriteAttributeString("xsi", "schemaLocation", null, GetXmlSchema());

				WriteBody(writer, GpxFormat, points);

				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
		}

		protected virtual void WriteBody(XmlWriter writer, GisGpxFormat format, IList<GisWaypoint> points)
		{
			// Points carry only relative times, so absolute times are rebuilt from the moment of
			// writing. Each export stamps a new start time, and the original date from the read is
			// not kept.
			referenceDateTime = DateTime.UtcNow;

			if (format == GisGpxFormat.Rte)
			{
				WriteRte(writer, points);
			}
			else if (format == GisGpxFormat.Trk)
			{
				WriteTrk(writer, points);
			}
			else if (format == GisGpxFormat.Wpt)
			{
				WriteWpt(writer, points);
			}
		}

		// ------------------------------------------
		/// <summary>
		/// Write rte points
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="points"></param>
		private void WriteRte(XmlWriter writer, IList<GisWaypoint> points)
		{
			writer.WriteStartElement("rte");
			// On cancellation the loop stops early but the elements are still closed, so the file
			// stays well-formed with a partial list.
			for (int point = 0; point < points.Count && IsNotCanceled(); ++point)
			{
				WriteNextPoint(writer, points[point], "rtept");
				UpdateProgress(point);
			}
			writer.WriteEndElement();
		}


		// ------------------------------------------
		/// <summary>
		/// Write trk points
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="points"></param>
		private void WriteTrk(XmlWriter writer, IList<GisWaypoint> points)
		{
			writer.WriteStartElement("trk");
			writer.WriteStartElement("trkseg");
			for (int point = 0; point < points.Count && IsNotCanceled(); ++point)
			{
				WriteNextPoint(writer, points[point], "trkpt");
				UpdateProgress(point);
			}
			// Only one end element is written here. The trk element is left to be closed by the
			// gpx WriteEndElement in Write, which then closes trk instead of gpx, and
			// WriteEndDocument closes the rest.
			writer.WriteEndElement();
		}

		// ------------------------------------------
		/// <summary>
		/// Write wpt points
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="points"></param>
		private void WriteWpt(XmlWriter writer, IList<GisWaypoint> points)
		{
			for (int point = 0; point < points.Count && IsNotCanceled(); ++point)
			{
				WriteNextPoint(writer, points[point], "wpt");
				UpdateProgress(point);
			}
		}

		// ------------------------------------------
		/// <summary>
		/// Write next position
		/// </summary>
		/// <param name="point"></param>
		/// <param name="writer"></param>
		/// <param name="tag"></param>
		protected virtual void WriteNextPoint(XmlWriter writer, GisWaypoint point, string tag)
		{
			writer.WriteStartElement(tag);
			writer.WriteAttributeString("lat", GisDouble.ToString(point.Latitude));
			writer.WriteAttributeString("lon", GisDouble.ToString(point.Longitude));
			writer.WriteElementString("ele", GisDouble.ToString(point.Altitude));
			DateTime ptTime = CalcPointTime(point, referenceDateTime);
			// The "s" format has no offset suffix even though the reference time is UTC.
			writer.WriteElementString("time", ptTime.ToString("s"));
			// Speed is written only for track points, and version 1.1 suppresses it entirely.
			if (tag.Equals("trkpt"))
				WriteSpeed(writer, point);
			writer.WriteEndElement();
		}

		protected virtual void WriteSpeed(XmlWriter writer, GisWaypoint point)
		{
			writer.WriteElementString("speed", GisDouble.ToString(point.Speed));
		}

		protected DateTime CalcPointTime(GisWaypoint point, DateTime referenceDate)
		{
			return referenceDate.Add(point.Time);
		}
	}
}
