namespace TortaNia.Formats.Gpx
{
	using Base;
	using BaseTypes;
	using TalriTiaAppUtilities.Common;
	using Services.GisXml;
	using Services.GisMath;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml;

	public class GisGpxWptReader : GisWptReader
	{
		// ------------------------------------------
		private DateTime firstPointDateTime;

		// ------------------------------------------
		/// <summary>
		/// Reads the gpx-file from path into a list of waypoints
		/// </summary>
		/// <param name="path">path of the gpx-file to read</param>
		/// <param name="progress">interface used to pass the progress to the parent</param>
		/// <returns></returns>
		public override IList<GisWaypoint> Read(string path, InterfaceProgressTask progress)
		{
			var doc = new XmlDocument();
			doc.Load(path);

			// find the root tag 'gpx'
			XmlNode gpx = XmlUtils.FindChild("gpx", doc);
			if (gpx == null)
				throw new FormatException("GPX file format error: no root 'gpx' element");

			// The progress range is the number of root children. ReadRte reports every child and
			// ReadTrk only trk children, so a track file may stop short of the maximum.
			progress?.InitTopProgress(0, gpx.ChildNodes.Count, true);

			var points = ReadPoints(gpx, progress);

			// calc speed if it is there. iterate of all points
			for (var i = 0; i < points.Count; ++i)
			{
				GisWaypoint prevPoint = i > 0 ? points[i - 1] : null;
				var point = points[i];
				GisWaypoint nextPoint = i + 1 < points.Count ? points[i + 1] : null;
				// if speed is not included in gpx file, and set default
				if (point.Speed == 0)
				{
					// Uses the forward difference to the next point. The last point has no
					// successor and gets the default.
					if (nextPoint != null)
						point.Speed = CalcPointSpeed(point, nextPoint, prevPoint);
					else
						point.Speed = DefaultSpeed;
				}
			}

			return points;
		}

		// ------------------------------------------
		/// <summary>
		/// read and parse all of points (route, track or waypoint points) of the gpx file of different formats
		/// </summary>
		/// <param name="gpx"></param>
		/// <param name="progress">interface used to pass the progress to the parent</param>
		/// <returns></returns>
		private IList<GisWaypoint> ReadPoints(XmlNode gpx, InterfaceProgressTask progress)
		{
			firstPointDateTime = DateTime.MinValue;

			// The file type is chosen by the name of the root's last point element (rte, trk or wpt);
			// elements after it, such as extensions, are passed over.
			var rootChildName = gpx.ChildNodes.Cast<XmlNode>().Select(child => child.Name)
				.LastOrDefault(name => name == "rte" || name == "trk" || name == "wpt") ?? gpx.LastChild.Name;
			// Route point (rte) of a gpx file
			if (rootChildName.Equals("rte"))
				return ReadRte(gpx, progress);

			// Track point (trk) of a gpx file
			if (rootChildName.Equals("trk"))
				return ReadTrk(gpx, progress);

			// Waypoint point (wpt) of a gpx file
			if (rootChildName.Equals("wpt"))
				return ReadWpt(gpx);

			throw new FormatException($"Unknown GPX type: {rootChildName}");
		}

		// ------------------------------------------
		/// <summary>
		/// read and parse route-points (rte) of a gpx file
		/// </summary>
		/// <param name="gpxNode"></param>
		/// <param name="progress">interface used to pass the progress to the parent</param>
		/// <returns></returns>
		private IList<GisWaypoint> ReadRte(XmlNode gpxNode, InterfaceProgressTask progress)
		{
			// reading positions from 'rtept'
			var points = new List<GisWaypoint>();

			// progress of parsing. number of the tag 'rte'
			int countOfTrk = 0;
			foreach (XmlNode gpxChild in gpxNode.ChildNodes)
			{
				if (gpxChild.Name.Equals("rte"))
				{
					points.AddRange(gpxChild.ChildNodes.Cast<XmlNode>()
							.Where(rtept => rtept.Name.Equals("rtept"))
							.Select(rtept => ReadNextPoint(rtept)));
				}

				progress?.SetTopProgressValue(++countOfTrk);
			}

			return points;
		}

		// ------------------------------------------
		/// <summary>
		/// read and parse track-points (trk) of a gpx file
		/// </summary>
		/// <param name="gpxNode"></param>
		/// <param name="progress">interface used to pass the progress to the parent</param>
		/// <returns></returns>
		private IList<GisWaypoint> ReadTrk(XmlNode gpxNode, InterfaceProgressTask progress)
		{
			// reading positions from 'trkpt'
			var points = new List<GisWaypoint>();

			// progress of parsing. number of the tag 'trk'
			int countOfTrk = 0;
			foreach (XmlNode gpxChild in gpxNode.ChildNodes)
			{
				if (gpxChild.Name.Equals("trk"))
				{
					foreach (XmlNode trkChild in gpxChild.ChildNodes)
					{
						if (trkChild.Name.Equals("trkseg"))
						{
							points.AddRange(trkChild.ChildNodes.Cast<XmlNode>()
								.Where(trkpt => trkpt.Name.Equals("trkpt"))
								.Select(trkpt => ReadNextPoint(trkpt)));
						}
					}
					progress?.SetTopProgressValue(++countOfTrk);
				}
			}

			return points;
		}

		// ------------------------------------------
		/// <summary>
		/// read and parse waypoint-points (wpt) of a gpx file
		/// </summary>
		/// <param name="gpxNode"></param>
		/// <returns></returns>
		private IList<GisWaypoint> ReadWpt(XmlNode gpxNode)
		{
			return gpxNode.ChildNodes.Cast<XmlNode>().Where(child => child.Name.Equals("wpt"))
				.Select(child => ReadNextPoint(child)).ToList();
		}

		// ------------------------------------------
		/// <summary>
		/// Reads next point from node
		/// </summary>
		/// <param name="pointNode"></param>
		/// <returns></returns>
		protected GisWaypoint ReadNextPoint(XmlNode pointNode)
		{
			if (pointNode.Attributes == null)
				throw new FormatException($"GPX file format error: no attrubutes in node: {pointNode}");

			// Speed starts at 0 so that Read can tell which points lacked a speed element and fill
			// them in.
			var point = new GisWaypoint { Altitude = DefaultAltitude, Speed = 0};
			var lat = pointNode.Attributes.GetNamedItem("lat");
			point.Latitude = GisDouble.Parse(lat.Value);

			var lon = pointNode.Attributes.GetNamedItem("lon");
			point.Longitude = GisDouble.Parse(lon.Value);

			foreach (XmlNode node in pointNode.ChildNodes)
			{
				if (node.Name.Equals("ele"))
					point.Altitude = GisDouble.Parse(node.InnerText);
				// This is a separate if, not else-if, so an ele node is also tested against speed
				// and time, which has no effect because the names differ.
				if (node.Name.Equals("speed"))
					point.Speed = GisDouble.Parse(node.InnerText);
				else if (node.Name.Equals("time"))
				{
					var time = Convert.ToDateTime(node.InnerText);
					// Times are stored relative to the first timed point of the whole file. For
					// example, 10:00:00 then 10:00:05 give 0 s and 5 s.
					if (firstPointDateTime == DateTime.MinValue)
						firstPointDateTime = time;
					point.Time = time - firstPointDateTime;
				}
			}

			return point;
		}

		// ------------------------------------------
		/// <summary>
		/// Calculates point speed 
		/// </summary>
		private double CalcPointSpeed(GisWaypoint point, GisWaypoint nextPoint, GisWaypoint prevPoint)
		{
			var distance = GisDistance.GetEcefM(point, nextPoint);
			var time = (nextPoint.Time - point.Time).TotalSeconds;
			// Two points with the same time would divide by zero, so the previous speed is reused
			// or the default is used.
			if (time == 0)
			{
				if (prevPoint != null)
					return prevPoint.Speed;
				return DefaultSpeed;
			}
			return distance != 0 ? distance / time : 0;
		}

	}
}
