/*
 * Writes a timed trajectory as CSV rows holding timestamp in milliseconds, latitude, longitude,
 * altitude, yaw, pitch and roll, after one header row. The StreamWriter opened in the constructor
 * stays open until Dispose, and each WritePoint call appends one row.
 */
namespace TortaNia.Formats.Csv
{
	using BaseTypes;
	using System;
	using System.IO;
	using System.Text;

	public class SkydelCsvWriter : IDisposable
	{
		private StreamWriter file;
		private bool headerWritten;

		/**
		 * <summary>
		 * Creates a Skydel CSV writer
		 * </summary>
		 */
		public SkydelCsvWriter(string path)
		{
			file = new StreamWriter(path);
		}
		
		/**
		 * <summary>
		 * Write location and orientation given a timestamp
		 * </summary>
		 */
		public void WritePoint(TimeSpan t, GisGeoPointConst position, double pitchDeg, double rollDeg, double yawDeg)
		{
			var builder = new StringBuilder();

			// The header goes out with the first point only, so an instance that never gets a
			// point leaves an empty file.
			if (!headerWritten)
			{
				builder.AppendLine("Timestamp (ms),Latitude (deg),Longitude (deg),Altitude (m),Yaw (deg),Pitch (deg),Roll (deg)");
				headerWritten = true;
			}

			builder.Append(GisDouble.ToString(t.TotalMilliseconds));
			builder.Append(",");
			builder.Append(GisDouble.ToString(position.Latitude));
			builder.Append(",");
			builder.Append(GisDouble.ToString(position.Longitude));
			builder.Append(",");
			builder.Append(GisDouble.ToString(position.Altitude));
			builder.Append(",");
			// Yaw is written before pitch and roll to follow the header order, although the
			// parameters arrive as pitch, roll, yaw.
			builder.Append(GisDouble.ToString(yawDeg));
			builder.Append(",");
			builder.Append(GisDouble.ToString(pitchDeg));
			builder.Append(",");
			builder.Append(GisDouble.ToString(rollDeg));
			file.WriteLine(builder.ToString());
		}

		/**
		 * <summary>
		 * Close the file
		 * </summary>
		 */
		public void Dispose()
		{
			file.Dispose();
		}
	}
}
