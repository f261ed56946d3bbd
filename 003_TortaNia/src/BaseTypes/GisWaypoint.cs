/*
 * Extends GisGeoPoint with a speed and a time span, and Time defaults to a zero span when it is
 * left out. LlaPosition exchanges the inherited coordinates as a separate GisGeoPoint, and
 * IsPositionAndSpeedEqual compares two waypoints while ignoring Time.
 */
using TalriTiaAppUtilities.Converters;
using System;

namespace TortaNia.BaseTypes {
    /// <summary>
    /// Represents a predefined point in the geo coordinate system
    /// In addition to it's allocated position it has associated speed and time
    /// </summary>
    public class GisWaypoint : GisGeoPoint {
        public double Speed;
        public TimeSpan Time;
        /// <summary>
        /// The getter returns a new object on each call, so changing that object does not move the
        /// waypoint; the setter copies the three coordinates in.
        /// </summary>
        public GisGeoPoint LlaPosition {
            get {
                return new GisGeoPoint(Latitude, Longitude, Altitude);
            }
            set {
                Latitude = value.Latitude;
                Longitude = value.Longitude;
                Altitude = value.Altitude;
            }
        }

        public GisWaypoint() {
        }

        public GisWaypoint(GisWaypoint other) :base(other) {
            Speed = other.Speed;
            Time = other.Time;
        }

        public GisWaypoint(GisGeoPointConst geoPoint, double speed, TimeSpan time = new TimeSpan()) :
            base(geoPoint.Latitude, geoPoint.Longitude, geoPoint.Altitude) {
            Speed = speed;
            Time = time;
        }

        public GisWaypoint(GisGeoPoint geoPoint, double speed, TimeSpan time = new TimeSpan()) :
            base(geoPoint.Latitude, geoPoint.Longitude, geoPoint.Altitude) {
            Speed = speed;
            Time = time;
        }

        public GisWaypoint(double latitude, double longitude, double altitude, double speed, TimeSpan time = new TimeSpan()) :
            base(latitude, longitude, altitude) {
            Speed = speed;
            Time = time;
        }

        /// <summary>
        /// Uses exact floating-point equality, so values that differ only by rounding compare
        /// unequal; two nulls count as equal through the reference check.
        /// </summary>
        public static bool IsPositionAndSpeedEqual(GisWaypoint a, GisWaypoint b) {
            if (Object.ReferenceEquals(a, b)) {
                return true;
            }

            if ((a == null) || (b == null)) {
                return false;
            }

            return (
                (a.Latitude == b.Latitude) && 
                (a.Longitude == b.Longitude) && 
                (a.Altitude == b.Altitude) &&
                (a.Speed == b.Speed)
                );
        }

        /// <summary>
        /// The base MemberwiseClone copies the whole object, including Speed and Time, and keeps
        /// its runtime type, so the cast to GisWaypoint holds.
        /// </summary>
        new public GisWaypoint Clone() {
            return (GisWaypoint)base.Clone();
        }
    }
}
