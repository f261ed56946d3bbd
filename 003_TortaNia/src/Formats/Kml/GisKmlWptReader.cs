namespace TortaNia.Formats.Kml
{
	using Base;
	using BaseTypes;
	using System;
	using System.Collections.Generic;
	using Services.GisXml;
	using System.Xml;

	public class GisKmlWptReader : GisWptReader
	{
		// -------------------------------------------------------------------
		/// <summary>
		/// Reads the xml-file and stores it into internal list
		/// </summary>
		public override IList<GisWaypoint> Read(string path, TalriTiaAppUtilities.Common.InterfaceProgressTask progress = null)
		{
			var doc = new XmlDocument();
			var xmlString = KmlFile.Read(path);
			doc.LoadXml(xmlString);

			XmlNode kml = XmlUtils.FindChild("kml", doc);
			if (kml == null)
				throw new FormatException("\"kml\" tag not found, but it should be the root node in the kml-file");

			// Lowercase parent names, so the match presumably depends on how XmlUtils compares
			// names, since KML tags are capitalised.
			var parents = new List<string> { "document", "folder", "placemark", "multigeometry" };
			XmlNode lineString = XmlUtils.FindChildRecursive("LineString", kml, parents);
			if (lineString == null)
				throw new FormatException("\"LineString\" tag not found in the kml-file");

			var points = new List<GisWaypoint>();
			// several LineString tags may be in one file
			do
			{
				if (lineString.Name == "LineString")
					ReadPoints(lineString, points);

				lineString = lineString.NextSibling;
			} while (lineString != null);

			return points;
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// read and parse coordinates of the kml file
		/// </summary>
		private void ReadPoints(XmlNode lineString, ICollection<GisWaypoint> points)
		{
			foreach (XmlNode node in lineString.ChildNodes)
			{
				// coordinates tag
				if (node.Name.Equals("coordinates"))
				{
					// each coordinate is divided by space simple. ex: 
					/*
					 <LineString>
						 <tessellate>1</tessellate>
						 <altitudeMode>absolute</altitudeMode>
						 <coordinates>
							 116.323444,39.877497,77.378705
							 116.323496,39.877539,77.045261
							 116.323516,39.877692,66.989096
							 ...
						 </coordinates>
					 </LineString>
					*/

					char[] delimiters = { '\t', '\n', ' ', '\r' };
					var coords = node.InnerText.Trim(delimiters).Split(delimiters);
					foreach (var coordinate in coords)
					{
						// Runs of whitespace between tuples produce empty entries in the split.
						if (coordinate == "")
							continue;

						// coordinate items are divided by simple ','. ex: 116.323444,39.877497,77.378705
						var values = coordinate.Split(',');
						// KML order is longitude, latitude, altitude. Altitude is optional and
						// there is no time, so all points keep a zero Time.
						GisWaypoint gp = new GisWaypoint
						{
							Longitude = GisDouble.Parse(values[0]),
							Latitude = GisDouble.Parse(values[1]),
							Speed = DefaultSpeed,
							Altitude = values.Length > 2 ? GisDouble.Parse(values[2]) : DefaultAltitude
						};
						points.Add(gp);
					}
				}
			}
		}

	}
}
