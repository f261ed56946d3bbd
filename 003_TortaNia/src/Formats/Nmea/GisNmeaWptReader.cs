using TalriTiaAppUtilities.Common;
using TalriTiaNmea.Constants;
using TalriTiaNmea.Messages;
using TalriTiaNmea.Services.Files;
using TalriTiaNmea.Services.Messages;
using TortaNia.BaseTypes;
using TortaNia.Formats.Base;
using TortaNia.Services.Converters;
using TortaNia.Services.GisMath;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TortaNia.Formats.Nmea
{
	/// <summary>
	/// Reads NMEA logfiles.
	/// </summary>
	public class GisNmeaWptReader : GisWptReader
	{
		/// <summary>
		/// Reads all waypoint data from file
		/// </summary>
		public override IList<GisWaypoint> Read(string path, InterfaceProgressTask progress)
		{		
			// Both lists are fields reused across calls; the returned list is the same instance
			// each time and is overwritten by the next Read.
			nmeaPoints.Clear();
			points.Clear();

			// Read GGA and RMC messages from file
			NmeaFileReader reader = new NmeaFileReader();
			IList<NmeaMsg> messages = reader.Read(path, new[] { NmeaMsgId.Gga,  NmeaMsgId.Rmc});

			// Init progress bar
			if (progress != null)
			{
				progress.InitTopProgress(0, messages.Count, true);
			}

			// Iterate file and group GGA and RMC messages together 
			// according to message time
			NmeaTimeTracker nmeaTimeTracker = new NmeaTimeTracker();
			// GGA carries no date: those before the first RMC take its date.
			NmeaMsgRmc firstDatedRmc = messages.OfType<NmeaMsgRmc>().FirstOrDefault(rmc => rmc.Date != null);
			if (firstDatedRmc != null)
				nmeaTimeTracker.DefaultDate = firstDatedRmc.Date.Date;
			// When the time tracker invalidates its time, points collected so far are discarded,
			// so only points after the last invalidation are returned.
			nmeaTimeTracker.Invalidated += (o, e) =>  nmeaPoints.Clear();

			int msgIndex = 0;
			foreach (NmeaMsg msg in messages)
			{
				nmeaTimeTracker.Feed(msg);
			
				if (msg.MsgId == NmeaMsgId.Gga)
				{
					NmeaMsgGga ggaMsg = (NmeaMsgGga) msg;
					ExtractGgaData(ggaMsg, nmeaTimeTracker.CurrentDateTime);
				}
				else
				{
					NmeaMsgRmc rmcMsg = (NmeaMsgRmc) msg;
					ExtractRmcData(rmcMsg, nmeaTimeTracker.CurrentDateTime);
				}

				// Update progress
				progress?.SetTopProgressValue(++msgIndex);
			}

			// Now after all messages have been decoded we know all relevant times
			// == > so we can calculate time difference to initial time
			if (nmeaPoints.Count > 0)
			{	
				// Waypoint times are offsets from the first kept point, so the first waypoint
				// always has time zero.
				startDateTime = nmeaPoints[0].Time;
			} 

			// Convert NMEA points to GIS points
			for (int ptIndex = 0; ptIndex < nmeaPoints.Count; ptIndex++)
			{
				GisNmeaPoint CurrPoint = nmeaPoints[ptIndex];
				GisNmeaPoint PrevPoint = ptIndex > 0 ? nmeaPoints[ptIndex - 1] : null;
				GisNmeaPoint NextPoint = ptIndex < nmeaPoints.Count - 1 ? nmeaPoints[ptIndex + 1] : null;

				GisWaypoint Waypoint = ConvertNmeaPointToGisWaypoint(PrevPoint, CurrPoint, NextPoint);
				points.Add(Waypoint);
			}

			return points;
		}

		// Extracts data from NMEA GGA message
		void ExtractGgaData(NmeaMsgGga msg, DateTime msgDateTime)
		{
			ProcessMsgTime(msgDateTime);

			// ProcessMsgTime has just ensured at least one point exists, so the last point is the
			// one for this message time.
			GisNmeaPoint nmeaPoint = nmeaPoints[nmeaPoints.Count-1];
			double altitude = msg.GetHaeAltitude() ?? DefaultAltitude;
			nmeaPoint.Pos = new GisGeoPointConst(msg.GeoPoint.Latitude, msg.GeoPoint.Longitude, altitude);
		}

		// Extracts data from NMEA RMC message
		void ExtractRmcData(NmeaMsgRmc msg, DateTime msgDateTime)
		{
			ProcessMsgTime(msgDateTime);

			if (msg.GeoPoint != null)
			{
				GisNmeaPoint nmeaPoint = nmeaPoints[nmeaPoints.Count - 1];

				// RMC carries no altitude, so the altitude from a GGA with the same time is kept;
				// a point created only by an RMC relies on the default Pos from GisNmeaPoint.
				nmeaPoint.Pos = new GisGeoPointConst(msg.GeoPoint.Latitude, msg.GeoPoint.Longitude, nmeaPoint.Pos.Altitude);
				if (msg.SpeedOverGroundKnots != null)
				{
					nmeaPoint.SpeedOverGround = GisUnits.SpeedKtToMs((double)msg.SpeedOverGroundKnots);
				}
			}
		}

		// Makes sure the new decoded point has later timestamp than immediate predecessor
		// Otherwise create another point
		void ProcessMsgTime(DateTime msgDateTime)
		{
			// Messages with an equal or earlier time than the last point merge into that point, so
			// a GGA and RMC pair with the same time form one point, and backward times never start
			// a new one.
			if (nmeaPoints.Count > 0 && msgDateTime <= nmeaPoints[nmeaPoints.Count-1].Time)
			{ 	// Nothing to do, continue with last point
				return;
			}

			// Create anew point
			GisNmeaPoint nmeaPoint = new GisNmeaPoint();
			nmeaPoint.Time = msgDateTime;
			nmeaPoints.Add(nmeaPoint);
		}

		GisWaypoint ConvertNmeaPointToGisWaypoint(
			GisNmeaPoint PrevPoint, GisNmeaPoint CurrPoint, GisNmeaPoint NextPoint)
		{
			var waypoint  = new GisWaypoint()
			{
				Longitude = CurrPoint.Pos.Longitude,
				Latitude  = CurrPoint.Pos.Latitude,
				Altitude  = CurrPoint.Pos.Altitude,
				Time      = CurrPoint.Time - startDateTime,
				Speed     = GisSpeed.GetSpeedMagnitude(CurrPoint, NextPoint, DefaultSpeed)
			};
			
			return waypoint;
		}

		/// CONTAINERS
		/// AUXILIARY WAYPOINT CONTAINER
		List<GisNmeaPoint> nmeaPoints = new List<GisNmeaPoint>();
		/// Waypoint container
		readonly List<GisWaypoint> points = new List<GisWaypoint>();

		/// Time of the first point in the file
		DateTime startDateTime = new DateTime();

	}
}
