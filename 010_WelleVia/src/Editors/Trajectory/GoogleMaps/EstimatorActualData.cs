/*
 * A plain value record of one estimator sample: a timestamp, the last real position, and optional
 * heading and speeds. FromPositionAndTime fills only the time and position and leaves every
 * nullable field null, which TrajectoryTracker reads as speed 0.
 */
using System;
using TalriTiaAppUtilities.Time;
using TortaNia.BaseTypes;
using TortaNia.Services.Converters;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    public struct EstimatorActualData
    {
        public DateTime Timestamp;
        public GisGeoPointConst LastRealPoint;
        public double? LastRealHeading;
        public double? LastRealSpeedOverGround;
        public double? LastRealVerticalSpeed;
        public double? LastFullSpeed;

        public static EstimatorActualData FromPositionAndTime(DateTime time, GisGeoPointConst pos)
        {
            return new EstimatorActualData
            {
                Timestamp = time,
                LastRealPoint = pos,
            };
        }
    }
}
