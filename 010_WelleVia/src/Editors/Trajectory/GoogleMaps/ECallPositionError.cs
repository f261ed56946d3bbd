/*
 * Holds one eCall position error for a time-matched pair. It stores the longitude (east) and
 * latitude (north) error components in metres at the given latitude, and their combined length,
 * which serves as both the 2D and the 3D error.
 */
using System;
using TortaNia.BaseTypes;
using TortaNia.Services.Converters;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    public class ECallPositionError : IPolarPositionErrorMetric, ISimplePositionErrorMetric
    {
        private readonly DateTime time;
        private readonly double x;
        private readonly double y;
        private readonly double length;

        public double Length => length;
        public double Error2D => Length;
        public double Error3D => Length;
        /// <summary>
        /// Bearing measured from north toward east: x=1, y=0 gives π/2 − 0, i.e. 90°; x=0, y=1
        /// gives 0°; x=−1, y=0 gives −90°, because Atan2 returns values in (−π, π].
        /// </summary>
        public double AzimuthAngleDeg => GisUnits.RadToDeg((Math.PI / 2) - Math.Atan2(y, x));
        public DateTime Time => time;

        public ECallPositionError(WaypointTimedPair pointPair, double determinedLatitudeRad)
        {
            this.time = pointPair.Time;
            this.x = pointPair.GetECallLongitudeErrorMeters(determinedLatitudeRad);
            this.y = pointPair.GetECallLatitudeErrorMeters(determinedLatitudeRad);
            this.length = pointPair.GetECallFullErrorMeters(determinedLatitudeRad);
        }
    }
}
