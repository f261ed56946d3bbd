using System;
using System.Collections.Generic;
using System.IO;
using TalriTiaAppUtilities.Common;
using TalriTiaAppUtilities.Units;
using TalriTiaNmea.BaseTypes;
using TalriTiaNmea.Constants;
using TalriTiaNmea.Messages;
using TortaNia.BaseTypes;
using TortaNia.Formats.Base;
using TortaNia.Services.Converters;
using TortaNia.Services.GisMath;

namespace TortaNia.Formats.Nmea
{
	/// <summary>
	/// Writes waypoints to NMEA log file
	/// </summary>
	public class GisNmeaWptWriter : GisWptWriter
	{
		public bool WriteGgaMessages
		{
			get => writeGga;
			set => writeGga = value;
		}
		public bool WriteRmcMessages
		{
			get => writeRmc;
			set => writeRmc = value;
		}

		/// <summary>
		/// NMEA Talker Id
		/// </summary>
		public NmeaTalkerId.Type TalkerId;

		/// <summary>
		/// If true adds a "stationary period" at start of log file
		/// and shifts all other points by a corresponding amount of time
		/// if log file begins with stationary point
		/// </summary>
		public bool ApplyStationaryPeriod { get; set; }

		/// <summary>
		/// Duration of stationary period in case it is applied (in seconds)
		/// </summary>
		public int StationaryPeriod
		{
			get => stationaryPeriod;
			set => stationaryPeriod = value;
		}

		/// <summary>
		/// Writes waypoint data to file
		/// </summary>
		public override void Write(string path, IList<GisWaypoint> points)
		{
			// Init progress bar
			ResetCanceled();
			// With no points the range becomes 0 to -1; progress is updated every 500th point.
			SetProgressRange(0, points.Count - 1);

			// Output times are offsets from local midnight today, not the waypoints' own dates.
			DateTime startDateTime = GetStartDateTime();
			string talker = NmeaTalkerId.ToString(TalkerId);

			// Open log file and write
			using (StreamWriter writer = new StreamWriter(path))
			{
				TimeSpan pointSuperTime = new TimeSpan();
				int stationaryEndIdx = 0;
				for (int pointIdx = 0; pointIdx < points.Count && IsNotCanceled(); pointIdx++)
				{
					GisWaypoint currWp   = points[pointIdx];
					GisWaypoint prevWp   = pointIdx > 0 ? points[pointIdx - 1] : null;
					GisWaypoint nextWp   = pointIdx < points.Count - 1 ? points[pointIdx + 1] : null;

					// If first point is at "rest" the stationary point can be added
					if (prevWp == null && ApplyStationaryPeriod == true)
					{
						// Find first moving point
						GisWaypoint restPoint = currWp;
						// Counts the leading points whose speed is zero, so stationaryEndIdx ends
						// as the index of the first moving point (0 when the first point already
						// moves, points.Count when none move). Those leading points are skipped
						// when writing.
						for (stationaryEndIdx = 0; restPoint != null && restPoint.Speed == 0; stationaryEndIdx++)
						{
							restPoint = stationaryEndIdx + 1 < points.Count ? points[stationaryEndIdx + 1] : null;
						}

						// Add resting point(s)
						if (restPoint != null && stationaryPeriod > 0)
						{
							// The stationary fix is a copy of the first moving point with speed
							// forced to zero, stamped at start time, so the log begins at rest
							// where motion starts.
							GisWaypoint restWpt = new GisWaypoint(restPoint);
							restWpt.Speed = 0;
							WritePoint(writer, startDateTime, restWpt, restPoint);
						}

						TimeSpan restTime = restPoint != null ? restPoint.Time : new TimeSpan();
						// Shifts later points so the first moving point lands at stationaryPeriod
						// seconds. For example, a period of 60 s and a first moving point at 10 s
						// gives a shift of 50 s; when every point is at rest, the shift is the
						// whole period.
						pointSuperTime = TimeUtils.TimeSpanFromSeconds(stationaryPeriod) - restTime;
					}

					// Write waypoint
					if (pointIdx >= stationaryEndIdx)
					{
						TimeSpan pointTime = currWp.Time + pointSuperTime;
						DateTime pointDateTime = startDateTime.Add(pointTime);
						WritePoint(writer, pointDateTime, currWp, nextWp);
					}

					// Update progress
					if ((pointIdx % 500) == 0)
					{
						UpdateProgress(pointIdx);
					}
				}
			}
		}

		// Writes waypoint point to log file
		void WritePoint(StreamWriter writer, DateTime pointDateTime, GisWaypoint currWp, GisWaypoint nextWp)
		{
			NmeaGeoPoint pos = new NmeaGeoPoint(currWp.Latitude, currWp.Longitude);
			string talker = NmeaTalkerId.ToString(TalkerId);

			// RMC is written before GGA for each point, so both sentences share one timestamp.
			if (writeRmc == true)
			{
				UpdateRmc(pos, currWp, nextWp, pointDateTime);
				writer.WriteLine(_rmc.ToString(talker));
			}

			if (writeGga == true)
			{
				UpdateGga(pos, currWp, pointDateTime);
				writer.WriteLine(_gga.ToString(talker));
			}
		}

		void UpdateRmc(NmeaGeoPoint pos, GisWaypoint wpCurr, GisWaypoint wpNext, DateTime pointDate)
		{
			_rmc.GeoPoint = pos;
			_rmc.UtcTime = new NmeaTime(pointDate);
			_rmc.Date = new NmeaDate(pointDate);
			_rmc.Validity = true;

			if (wpNext != null)
			{
				// Course and speed need a following point; the last point gets a course of
				// whatever the reused RMC message holds from the previous point.
				double course = GisCourse.GetCourse360(
					GisUnits.DegToRad(wpCurr.Latitude), GisUnits.DegToRad(wpCurr.Longitude),
					GisUnits.DegToRad(wpNext.Latitude), GisUnits.DegToRad(wpNext.Longitude));

				_rmc.CourseOverGround = course;

				// Speed is taken from wpCurr
				OrthoPoint ecefCurr = GisLlaEcef.ToEcef(wpCurr);
				OrthoPoint ecefNext = GisLlaEcef.ToEcef(wpNext);

				EnuPlane enuPlane = new EnuPlane(ecefCurr);
				OrthoPoint enuCurr = enuPlane.EcefToEnu(ecefCurr, true);
				OrthoPoint enuNext = enuPlane.EcefToEnu(ecefNext, true);

				// Speed magnitude comes from the current point, with direction toward the next
				// point in a local east-north-up plane; dropping the up component leaves only
				// horizontal ground speed. Identical consecutive positions give a zero-length
				// direction to normalize.
				var underwayEnu = enuNext - enuCurr;
				OrthoPoint planeDir = underwayEnu.GetNormalized();
				var underwayEnuSpeed = planeDir * wpCurr.Speed;
				_rmc.SpeedOverGroundKnots = GisUnits.SpeedMsToKt(underwayEnuSpeed.ChangedZ(0).GetLength());
			}
			else
			{
				_rmc.SpeedOverGroundKnots = GisUnits.SpeedMsToKt(wpCurr.Speed);
			}
		}

		void UpdateGga(NmeaGeoPoint pos, GisWaypoint wp, DateTime pointDate)
		{
			_gga.GeoPoint = pos;
			_gga.UtcTime = new NmeaTime(pointDate);
			_gga.FixQuality = FixQuality.SinglePointFix;
			_gga.MslAltitude = wp.Altitude;
			_gga.GeoidHeight = 0;
		}

		DateTime GetStartDateTime()
		{
			// Get today's midnight as start time
			DateTime now = DateTime.Now;
			return new DateTime(now.Year, now.Month, now.Day);
		}

		bool writeGga = true;
		bool writeRmc = true;
		int stationaryPeriod = 0;

		/// <summary>
		/// The two messages are reused for every point, so fields not set in UpdateRmc or UpdateGga
		/// keep earlier values.
		/// </summary>
		readonly NmeaMsgRmc _rmc = new NmeaMsgRmc();
		readonly NmeaMsgGga _gga = new NmeaMsgGga();
	}
}
