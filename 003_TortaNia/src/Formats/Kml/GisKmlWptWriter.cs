/*
 * Writes all waypoints as a single KML LineString inside a Placemark and MultiGeometry. The
 * finished XML then goes to KmlFile, which stores it as plain .kml or zipped .kmz according to the
 * path's extension. The document is built in a MemoryStream first, because the KMZ case copies the
 * whole content into an archive entry.
 */
namespace TortaNia.Formats.Kml
{
	using Base;
	using BaseTypes;
	using TalriTiaAppUtilities.Common;
	using System.Collections.Generic;
	using System.IO;
	using System.Xml;

	public class GisKmlWptWriter : GisWptWriter
	{
		public override void Write(string path, IList<GisWaypoint> points)
		{
			// Creation the writer
			ResetCanceled();
			// The range covers point indices 0 to Count-1, matching UpdateProgress(i) in
			// GetCoordinates.
			SetProgressRange(0, points.Count - 1);
			var set = new XmlWriterSettings { Indent = true, IndentChars = "\t" };
			using (var stream = new MemoryStream())
			{
				using (var writer = XmlWriter.Create(stream, set))
				{
					writer.WriteStartDocument();
					// Main kml structure opening
					writer.WriteStartElement("kml", "http://www.opengis.net/kml/2.2");
					writer.WriteAttributeString("xmlns", "gs", null, "http://www.google.com/kml/ext/2.2");
					writer.WriteAttributeString("xmlns", "kml", null, "http://www.opengis.net/kml/2.2");
					writer.WriteAttributeString("xmlns", "atom", null, "http://www.w3.org/2005/Atom");
					// Writing tracks list
					WritePlacemark(writer, points);
					writer.WriteEndElement();
					writer.WriteEndDocument();
				}

				// The XmlWriter has been disposed by this point, which flushes its buffered output
				// into the stream before it is saved.
				KmlFile.Write(path, stream);
			}

		}

		/// <summary>
		/// Write into writer placemark node with the points.
		/// </summary>
		/// <param name="writer">Xml writer</param>
		private void WritePlacemark(XmlWriter writer, IList<GisWaypoint> points)
		{
			writer.WriteStartElement("Placemark");
			writer.WriteElementString("styleUrl", "#roadStyle");
			writer.WriteStartElement("MultiGeometry");
			writer.WriteStartElement("LineString");
			writer.WriteElementString("coordinates", GetCoordinates(points));
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		private string GetCoordinates(IList<GisWaypoint> points)
		{
			var str = string.Empty;
			// A cancel ends the loop early, so the coordinates hold only the points reached so
			// far.
			for (var i = 0; i < points.Count && IsNotCanceled(); ++i)
			{
				GisWaypoint point = points[i];
				// Each point becomes "lon,lat,alt " with a trailing space, longitude first as KML
				// orders it; e.g. latitude 39.87, longitude 116.32, altitude 77 gives
				// "116.32,39.87,77 ".
				str += string.Format("{0},{1},{2} ",
					GisDouble.ToString(point.Longitude), GisDouble.ToString(point.Latitude), GisDouble.ToString(point.Altitude));
				UpdateProgress(i);
			}
			return str;
		}
	}
}
