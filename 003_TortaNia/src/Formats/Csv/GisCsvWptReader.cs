/*
 * Reads a comma-separated waypoint file whose first line is a header naming the columns. Read
 * checks the header with CheckFormat, then lowercases it and splits it into a column list. For
 * each later line, it builds a waypoint preset with the default altitude and speed, and Init
 * overwrites fields by matching each column name against a prefix. Progress runs from 0 to 100 as
 * a share of the file length.
 */
namespace TortaNia.Formats.Csv
{
	using Base;
	using BaseTypes;
	using TalriTiaAppUtilities.Common;
	using System;
	using System.Collections.Generic;
	using System.IO;

	public class GisCsvWptReader : GisWptReader
	{
		// -------------------------------------------------------------------
		/// <summary>
		/// Reads the csv-file from path into a list of waypoints
		/// </summary>
		/// <param name="path">path of the csv-file to read</param>
		/// <param name="progress">interface used to pass the progress to the parent</param>
		/// <returns></returns>
		public override IList<GisWaypoint> Read(string path, InterfaceProgressTask progress)
		{
			var points = new List<GisWaypoint>();

			var fileSize = new FileInfo(path).Length;
			long bytesRead = 0;
			// An empty file would make the progress division divide by zero, so the size is
			// floored at 1.
			if (fileSize < 1)
				fileSize = 1;

			progress?.InitTopProgress(0, 100, true);
			using (var reader = new StreamReader(path))
			{
				string line = reader.ReadLine();
				CheckFormat(line);
				if (line != null)
				{
					// Lowercasing the header lets Init's prefix checks match headers such as "Lat"
					// or "ALT"; data lines are not lowercased.
					line = line.ToLower();
					var format = line.Split(',');
					while ((line = reader.ReadLine()) != null)
					{
						bytesRead += line.Length;
						var newWaypoint = new GisWaypoint { Altitude = DefaultAltitude, Speed = DefaultSpeed };
						Init(newWaypoint, line, format);
						points.Add(newWaypoint);
						// Line lengths in characters, without line breaks, stand in for bytes, so
						// the value is approximate; e.g. 250 characters of a 1000-byte file gives
						// 25.
						progress?.SetTopProgressValue((int)(bytesRead / (double)fileSize * 100));
					}
				}
			}

			return points;
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Checks, that the csv-file has a correct format, throws an exception otherwise
		/// </summary>
		public static void CheckFormat(string format)
		{
			format = format.ToLower();

			bool ok = false;
			// The header passes if any one of the four names appears anywhere in it.
			ok |= format.IndexOf("alt") >= 0;
			ok |= format.IndexOf("lat") >= 0;
			ok |= format.IndexOf("lon") >= 0;
			ok |= format.IndexOf("speed") >= 0;

			if (!ok)
				throw new FormatException($"Bad header of CSV file: {format}");
		}

		// -------------------------------------------------------------------
		private static void Init(GisWaypoint point, string values, IList<string> format)
		{
			var data = values.Trim().Split(',');
			for (int i = 0; i < format.Count; ++i)
			{
				var type = format[i];
				var value = data[i];
				// Prefix matching lets "latitude" and "longitude" map the same as "lat" and "lon";
				// columns matching no prefix are skipped.
				if (type.StartsWith("alt"))
					point.Altitude = GisDouble.Parse(value);
				else if (type.StartsWith("lat"))
					point.Latitude = GisDouble.Parse(value);
				else if (type.StartsWith("lon"))
					point.Longitude = GisDouble.Parse(value);
				else if (type.StartsWith("speed"))
					point.Speed = GisDouble.Parse(value);
				else if (type.StartsWith("time"))
					point.Time = TalriTiaAppUtilities.Units.TimeUtils.TimeSpanFromSeconds(GisDouble.Parse(value));
			}
		}
	}
}
