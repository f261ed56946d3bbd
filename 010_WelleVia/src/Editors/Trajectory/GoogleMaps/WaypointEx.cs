/*
 * Keeps a waypoint's position in two forms, geodetic and Cartesian, in step: setting either one
 * through its property recomputes the other with GisLlaEcef. WaypointDump is the value-type store,
 * and WaypointEx wraps one dump and forwards its properties to it. Because the dump is a struct,
 * copying a waypoint or reading its dump yields an independent value. Equality and hashing come
 * from the struct's field-by-field default comparison.
 */
using System;

using TortaNia.BaseTypes;
using TortaNia.Services.Converters;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    /// <summary>
    /// A default instance has every field zero and IsReachable false, unlike one built with the
    /// constructor.
    /// </summary>
    struct WaypointDump
    {
        GisGeoPointConst geoPos;
        OrthoPoint ecefPos;
        double speed;
        TimeSpan time;
        bool isReachable;

        public TimeSpan Time
        {
            get { return time; }
            set { time = value; }
        }

        public OrthoPoint OrthoCoord
        {
            get { return ecefPos; }
            // Only the property setters keep the two forms synchronized. Writing a field directly
            // does not.
            set
            {
                ecefPos = value;
                geoPos = GisLlaEcef.ToLla(ecefPos);
            }
        }

        public GisGeoPointConst GeoCoord
        {
            get { return geoPos; }
            set
            {
                geoPos = value;
                // The conversion carries latitude, longitude and altitude.
                ecefPos = GisLlaEcef.ToEcef(new GisGeoPoint(geoPos.Latitude, geoPos.Longitude, geoPos.Altitude));
            }
        }

        public double Velocity
        {
            get { return speed; }
            set { speed = value; }
        }

        public bool IsReachable
        {
            get { return isReachable; }
            set { isReachable = value; }
        }

        /// <summary>
        /// Fills both position forms and marks the point reachable.
        /// </summary>
        public WaypointDump(GisGeoPointConst coord, double velocity, TimeSpan time)
        {
            geoPos = coord;
            ecefPos = LlaToEcef(coord);
            speed = velocity;
            this.time = time;
            isReachable = true;
        }

        static OrthoPoint LlaToEcef(GisGeoPointConst geoPoint)
        {
            return GisLlaEcef.ToEcef(new TortaNia.BaseTypes.GisGeoPoint(geoPoint.Latitude, geoPoint.Longitude, geoPoint.Altitude));
        }
    }

    /// <summary>
    /// The dump is held as a struct field, so property setters modify it in place. A copy obtained
    /// from GetDump does not change this waypoint until it is passed to SetDump.
    /// </summary>
    class WaypointEx : Waypoint
    {
        WaypointDump dump;

        public TimeSpan Time
        {
            get { return dump.Time; }
            set { dump.Time = value; }
        }

        public OrthoPoint OrthoCoord
        {
            get { return dump.OrthoCoord; }
            set { dump.OrthoCoord = value; }
        }

        public GisGeoPointConst GeoCoord
        {
            get { return dump.GeoCoord; }
            set
            {
                dump.GeoCoord = value;
            }
        }

        public double Velocity
        {
            get { return dump.Velocity; }
            set { dump.Velocity = value; }
        }

        /// <summary>
        /// Speed and Velocity read and write the same stored value.
        /// </summary>
        public double Speed
        {
            get { return dump.Velocity; }
            set { dump.Velocity = value; }
        }

        public bool IsReachable
        {
            get { return dump.IsReachable; }
            set { dump.IsReachable = value; }
        }

        /// <summary>
        /// Latitude, Longitude and Altitude are read-only. Change the position through GeoCoord or
        /// OrthoCoord.
        /// </summary>
        public double Latitude
        {
            get { return dump.GeoCoord.Latitude; }
        }

        public double Longitude
        {
            get { return dump.GeoCoord.Longitude; }
        }

        public double Altitude
        {
            get { return dump.GeoCoord.Altitude; }
        }



        /// <summary>
        /// Sets IsReachable explicitly, because a default dump would leave it false.
        /// </summary>
        public WaypointEx()
        {
            dump.IsReachable = true;
        }

        /// <summary>
        /// Copies the struct value, so later property sets on either waypoint do not affect the
        /// other.
        /// </summary>
        public WaypointEx(WaypointEx other)
        {
            this.dump = other.dump;
        }

        public WaypointEx(WaypointDump dump)
        {
            this.dump = dump;
        }

        /// <summary>
        /// Returns a copy of the struct.
        /// </summary>
        public WaypointDump GetDump()
        {
            return dump;
        }

        public void SetDump(WaypointDump dump)
        {
            this.dump = dump;
        }

        #region Equals

        /// <summary>
        /// Compares the two dumps with the struct's default field-by-field equality.
        /// </summary>
        public bool Equals(WaypointEx other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return this.dump.Equals(other.dump);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Any object that is not a WaypointEx compares unequal.
            var other = obj as WaypointEx;

            if (other == null)
            {
                return false;
            }

            return this.Equals(other);
        }

        public override int GetHashCode()
        {
            // Hashes the dump so the result stays consistent with Equals.
            return this.dump.GetHashCode();
        }
        #endregion
    }
}
