/*
 * Produces GPX 1.1 by overriding the version, namespace and schema hooks of the 1.0 writer. It
 * adds a metadata element with a link from Url and Company and the local write time.
 */
namespace TortaNia.Formats.Gpx
{
	using BaseTypes;
	using System;
	using System.Collections.Generic;
	using System.Xml;

	public class GisGpxWptWriter11 : GisGpxWptWriter10
	{
		public string Url = string.Empty;
		public string Company = string.Empty;

		protected override string GetVersion() 
		{ 
			return "1.1"; 
		}

		protected override string GetXmlNamespace() 
		{ 
			return "http://www.topografix.com/GPX/1/1"; 
		}

		protected override string GetXmlSchema()
		{
			return "http://www.topografix.com/GPX/1/1 http://www.topografix.com/GPX/1/1/gpx.xsd";
		}

		protected override void WriteBody(XmlWriter writer, GisGpxFormat type, IList<GisWaypoint> points)
		{
			// GPX 1.1 expects metadata before any point elements, so it is written ahead of the
			// base body.
			WriteMetadata(writer);
			base.WriteBody(writer, type, points);
		}

		private void WriteMetadata(XmlWriter writer)
		{
			writer.WriteStartElement("metadata");
			writer.WriteStartElement("link");
			writer.WriteAttributeString("href", Url);
			writer.WriteElementString("text", Company);
			writer.WriteEndElement();
			writer.WriteElementString("time", DateTime.Now.ToString("s"));
			writer.WriteEndElement();
		}

		/// <summary>
		/// Empty, so track points carry no speed element here.
		/// </summary>
		protected override void WriteSpeed(XmlWriter writer, GisWaypoint point)
		{
		}
	}
}
