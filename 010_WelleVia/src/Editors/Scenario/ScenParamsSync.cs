/*
 * Reads start position, start time and duration from either a trajectory file (via RsgModel) or an
 * NMEA file, keeps them in properties, and then copies the chosen ones into a ScenParamsManager. A
 * caller first runs InitializeFromTraj or InitializeFromNmea, then SyncStartData; values that were
 * never read keep their defaults. SyncDependentParams is a separate static rule that links repeat
 * mode to the navigation-data source.
 */
using System;
using TalriTiaNmea.BaseTypes;
using TalriTiaNmea.Constants;
using TalriTiaNmea.Messages;
using TalriTiaNmea.Services.Files;
using WelleVia.Editors.Trajectory.Core;
using WelleVia.Editors.Trajectory.GoogleMaps;
using WelleVia.Editors.Trajectory.Rsg;

namespace WelleVia.Editors.Scenario
{
    public class ScenParamsSync
    {
        public double Latitude { get; private set; }
        public double Longitude { get; private set; }
        /// <summary>
        /// Null when no altitude was read; SyncStartData then leaves the manager's altitude alone.
        /// </summary>
        public double? Altitude { get; private set; }
        /// <summary>
        /// Time of day from the last GGA or RMC message read; SyncStartData uses only its hour and
        /// minute.
        /// </summary>
        public DateTime Time { get; private set; }
        /// <summary>
        /// Set only when an RMC message carries both time and date.
        /// </summary>
        public DateTime? DateTime { get; private set; }
        public TimeSpan? Duration { get; private set; }

        /// <summary>
        /// Any exception while reading the trajectory returns false and leaves all properties
        /// unchanged. Success sets position, altitude and duration, but not Time or DateTime.
        /// </summary>
        public bool InitializeFromTraj(string path)
        {
            var rsBagModel = new RsgModel();

            try
            {
                RsgFileReader.Read(path, rsBagModel);
            }
            catch (Exception)
            {
                return false;
            }
            
            Latitude = rsBagModel.StartPosition.Latitude;
            Longitude = rsBagModel.StartPosition.Longitude;
            Altitude = rsBagModel.StartPosition.Altitude;
            Duration = rsBagModel.TimeLength;
            
            return true;
        }

        public bool InitializeFromNmea(string path)
        {
            // Short-circuits: if duration extraction fails, start position and time are not read.
            // Exceptions from either step propagate.
            return ExtractDurationFromNmea(path) && ExtractStartPositionAndTimeFromNmea(path);
        }

        /// <summary>
        /// Parses the whole file as a waypoint track, passing altitude 0 and speed 10 as reader
        /// defaults. The time of the last waypoint becomes the duration, or null for an empty
        /// track. Always returns true.
        /// </summary>
        private bool ExtractDurationFromNmea(string path)
        {
            var reader = FileTypeReference.GetFileTypeInfo(path).CreateReader();
            reader.DefaultAltitude = 0;
            reader.DefaultSpeed = 10;
            var waypointList = reader.Read(path);
            var waypointModel = new WaypointModel();
            waypointModel.SetTrajectory(waypointList);

            if (waypointModel.Count > 0)
            {
                Duration = waypointModel.Last.Time;
            }
            else
            {
                Duration = null;
            }
            
            return true;
        }

        private bool ExtractStartPositionAndTimeFromNmea(string path)
        {
            var reader = new NmeaFileReader();
            var msgList = reader.Read(path, 2, NmeaMsgId.Gga, NmeaMsgId.Rmc);

            // Returns false when the file yields no GGA or RMC message, leaving the earlier
            // duration in place.
            if (msgList.Count == 0)
            {
                return false;
            }

            // Messages are applied in order, so a later message overwrites fields set by an
            // earlier one.
            foreach (var msg in msgList)
            {
                if (msg.MsgId == NmeaMsgId.Gga)
                {
                    ExtractDataFromGga((NmeaMsgGga)msg);
                }
                else
                {
                    ExtractDataFromRmc((NmeaMsgRmc)msg);
                }
            }

            return true;
        }

        private void ExtractDataFromGga(NmeaMsgGga msg)
        {
            if (msg.UtcTime != null)
            {
                Time = msg.UtcTime.ToDateTime();
            }

            if (msg.GeoPoint != null)
            {
                Latitude = msg.GeoPoint.Latitude;
                Longitude= msg.GeoPoint.Longitude;
            }

            // Altitude is replaced by whatever GetHaeAltitude returns, even when time or position
            // were absent.
            Altitude = msg.GetHaeAltitude();
        }

        private void ExtractDataFromRmc(NmeaMsgRmc msg)
        {
            if (msg.UtcTime != null)
            {
                Time = msg.UtcTime.ToDateTime();

                if (msg.Date != null)
                {
                    DateTime = msg.UtcTime.Combine(msg.Date);
                }
            }

            if (msg.GeoPoint != null)
            {
                Latitude = msg.GeoPoint.Latitude;
                Longitude= msg.GeoPoint.Longitude;
            }
        }

        /// <summary>
        /// Each flag selects one field to copy. Latitude and longitude are copied even if never
        /// read, in which case they are 0. Altitude and duration are skipped when null.
        /// </summary>
        public void SyncStartData(ScenParamsManager manager, bool lat, bool lon, bool alt, bool time, bool duration)
        {
            if (lat)
            {
                manager.StartPos.Latitude = Latitude;
            }

            if (lon)
            {
                manager.StartPos.Longitude = Longitude;
            }

            if (alt)
            {
                if (Altitude != null)
                {
                    manager.StartPos.Altitude = Altitude.Value;
                }
            }

            if (time)
            {
                if (DateTime != null)
                {
                    manager.StartTime.Value = DateTime.Value;
                }
                else
                {
                    // Without a full date, the manager keeps its own date and takes hour and
                    // minute from Time, with seconds set to zero; for example, 13:45:27 becomes
                    // 13:45:00 on the manager's day.
                    var mgrTime = manager.StartTime.Value;
                    manager.StartTime.Value = new DateTime(mgrTime.Year, mgrTime.Month, mgrTime.Day, Time.Hour, Time.Minute, 0);
                }
            }

            if (duration)
            {
                if (Duration != null)
                {
                    manager.Duration.Duration = Duration.Value;
                }
            }
        }

        /// <summary>
        /// Repeat mode Forever forces downloaded navigation data; other modes leave the
        /// navigation-data setting unchanged.
        /// </summary>
        public static void SyncDependentParams(ScenParamsManager manager)
        {
            if (manager.Duration.Repeat == ScenRepeatMode.Forever)
            {
                manager.Navdata.ParamType = ScenNavData.Download;
            }
        }
    }
}
