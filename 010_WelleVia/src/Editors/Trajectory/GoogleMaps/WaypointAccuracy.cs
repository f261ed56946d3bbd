using System;
using TortaNia.BaseTypes;
using TortaNia.Services.Converters;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    /// <summary>
    /// Tolerances of the waypoint model's reachability check. A segment is reachable when the
    /// distance between its points equals Velocity × Δt: either within DistanceTolerance, or
    /// within the error that the resolution of the coordinates and of the times allows.
    /// </summary>
    public class WaypointAccuracy
    {
        /// <summary>
        /// Fixed tolerance of a plain distance comparison (m).
        /// </summary>
        public const double DistanceTolerance = 0.001;

        /// <summary>
        /// Resolution assumed for latitude and longitude (deg); 1e-7 deg is about 1.1 cm.
        /// </summary>
        public const double CoordinateResolutionDeg = 1e-7;

        /// <summary>
        /// Resolution assumed for altitude (m).
        /// </summary>
        public const double AltitudeResolution = 0.01;

        public bool CheckDistancesEqual(double distance1, double distance2)
        {
            return Math.Abs(distance1 - distance2) <= DistanceTolerance;
        }

        /// <summary>
        /// Equal when the difference is within the sum of both accuracies.
        /// </summary>
        public bool CheckDistancesEqual(double distance1, double accuracy1, double distance2, double accuracy2)
        {
            return Math.Abs(distance1 - distance2) <= Math.Abs(accuracy1) + Math.Abs(accuracy2);
        }

        /// <summary>
        /// Accuracy of the distance between two points: the sum of their position accuracies.
        /// </summary>
        public double GetGeoCoordDistanceAccuracy(GisGeoPointConst point1, GisGeoPointConst point2)
        {
            return GetPositionAccuracy(point1) + GetPositionAccuracy(point2);
        }

        /// <summary>
        /// v = d / t, so δv = δd / t + d·δt / t².
        /// </summary>
        public double CalcVelocityAccuracy(double distance, double distanceAccuracy, double timeSec, double timeAccuracySec)
        {
            return distanceAccuracy / timeSec + distance * timeAccuracySec / (timeSec * timeSec);
        }

        /// <summary>
        /// d = v·t, so δd = δv·t + v·δt.
        /// </summary>
        public double CalcDistanceAccuracy(double velocity, double velocityAccuracy, double timeSec, double timeAccuracySec)
        {
            return velocityAccuracy * timeSec + Math.Abs(velocity) * timeAccuracySec;
        }

        /// <summary>
        /// North, east (shrinking with the latitude) and up resolutions combined (m).
        /// </summary>
        private static double GetPositionAccuracy(GisGeoPointConst point)
        {
            var north = GisUnits.DegToRad(CoordinateResolutionDeg) * GisWgs84.RadiusA;
            var east = north * Math.Cos(GisUnits.DegToRad(point.Latitude));
            return Math.Sqrt(north * north + east * east + AltitudeResolution * AltitudeResolution);
        }
    }
}
