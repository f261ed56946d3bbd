/*
 * Holds a time, a position and an optional speed over ground, where SpeedOverGround stays null
 * when no speed was given.
 */
using System;

namespace TortaNia.BaseTypes {
    /// <summary>
    /// Describes a point in the WGS84 coordinate system
    /// extended with NMEA RMC record parameters
    /// </summary>
    public class GisNmeaPoint {
        public DateTime Time = new DateTime();
        public GisGeoPointConst Pos = new GisGeoPointConst();
        /// <summary>
        /// Null means no speed is known; every constructor that takes a speed sets a value.
        /// </summary>
        public double? SpeedOverGround = null;

        public GisNmeaPoint() {
            Time = new DateTime();
            Pos = new GisGeoPointConst();
            SpeedOverGround = null;
        }

        /// <summary>
        /// All three fields are value types or nullable values, so the copy shares no state with
        /// other.
        /// </summary>
        public GisNmeaPoint(GisNmeaPoint other) {
            Time = other.Time;
            Pos = other.Pos;
            SpeedOverGround = other.SpeedOverGround;
        }

        public GisNmeaPoint(DateTime time, GisGeoPointConst position, double speedOverGround) {
            Time = time;
            Pos = position;
            SpeedOverGround = speedOverGround;
        }
        public GisNmeaPoint(TimeSpan time, GisGeoPointConst position, double speedOverGround) {
            // The TimeSpan is treated as an offset from a fixed base date built here; for example,
            // 1 h 30 min gives that base plus 1 h 30 min.
            var node0DateTime = new DateTime(2000, 1, 1);
            Time = node0DateTime + time;
            Pos = position;
            SpeedOverGround = speedOverGround;
        }
    }
}
