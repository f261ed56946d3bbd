using System;
using System.Collections.Generic;
using TalriTiaAppUtilities.Common;
using TortaNia.BaseTypes;
using TortaNia.Services.Converters;

namespace TortaNia.Services.GisMath
{
    /// <summary>
    /// Rounds the corners of a route with circular arcs and limits the vertical speed and the
    /// speed change between points.
    /// </summary>
    public class TrajectorySmoother : ITrajectoryTransformer
    {
        /// <summary>
        /// Longest part of a segment, in metres, that an arc may replace
        /// </summary>
        public double SegmentRoundingAbsoluteConstraint = 50;
        /// <summary>
        /// Largest fraction of the shorter neighbouring segment that an arc may replace; at most
        /// half is used, so the arcs of two corners never overlap
        /// </summary>
        public double SegmentRoundingPercentConstraint = 0.5;
        /// <summary>
        /// Largest turn rate on an arc, rad/s; the speed on the arc is lowered to keep it
        /// </summary>
        public double MaxAngularVelocity = double.PositiveInfinity;
        /// <summary>
        /// Largest climb or sink rate, m/s
        /// </summary>
        public double MaxVerticalVelocity = double.PositiveInfinity;
        /// <summary>
        /// Heading changes below this angle, in radians, are left as corners
        /// </summary>
        public double HeadingChangeThreshold = 0;
        /// <summary>
        /// Largest speed change per second between points, m/s²
        /// </summary>
        public double MaxAbsoluteAcceleration = double.PositiveInfinity;

        /// <summary>
        /// Angle covered by one arc step: 10 degrees
        /// </summary>
        private const double ArcStep = Math.PI / 18;

        private readonly LongTask longTaskNotifier = new LongTask();

        public LongTask GetLongTaskNotifier()
        {
            return longTaskNotifier;
        }

        public IList<GisWaypoint> ProcessTrajectory(IList<GisWaypoint> route)
        {
            var points = new List<GisWaypoint>();
            longTaskNotifier.ResetCanceled();
            longTaskNotifier.SetProgressRange(0, route.Count - 1);

            for (int i = 0; i < route.Count && longTaskNotifier.IsNotCanceled(); i++)
            {
                if (i == 0 || i == route.Count - 1 || !AddArc(route[i - 1], route[i], route[i + 1], points))
                    points.Add(new GisWaypoint(route[i]));
                longTaskNotifier.UpdateProgress(i);
            }

            LimitRates(points);
            return points;
        }

        /// <summary>
        /// Replaces the corner b with an arc tangent to both segments, built in the ENU plane at b.
        /// Returns false when the corner is kept.
        /// </summary>
        private bool AddArc(GisWaypoint a, GisWaypoint b, GisWaypoint c, List<GisWaypoint> points)
        {
            var plane = new EnuPlane(new GisGeoPointConst(b.Latitude, b.Longitude, b.Altitude));
            OrthoPoint enuA = plane.LlaToEnu(new GisGeoPointConst(a.Latitude, a.Longitude, a.Altitude));
            OrthoPoint enuC = plane.LlaToEnu(new GisGeoPointConst(c.Latitude, c.Longitude, c.Altitude));
            double lenIn = enuA.ChangedZ(0).GetLength();
            double lenOut = enuC.ChangedZ(0).GetLength();
            if (lenIn < 0.001 || lenOut < 0.001)
                return false;

            // Headings clockwise from north; the turn is wrapped into (-pi, pi]
            double headingIn = Math.Atan2(-enuA.X, -enuA.Y);
            double headingOut = Math.Atan2(enuC.X, enuC.Y);
            double turn = Math.IEEERemainder(headingOut - headingIn, 2 * Math.PI);
            double cut = Math.Min(SegmentRoundingAbsoluteConstraint,
                Math.Min(SegmentRoundingPercentConstraint, 0.5) * Math.Min(lenIn, lenOut));
            if (Math.Abs(turn) < HeadingChangeThreshold || Math.Abs(turn) > Math.PI - 0.001 || cut <= 0)
                return false;

            double radius = cut / Math.Tan(Math.Abs(turn) / 2);
            double speed = Math.Min(b.Speed, MaxAngularVelocity * radius);
            double side = Math.Sign(turn) * Math.PI / 2;
            // Arc start on the incoming segment and the arc centre beside it
            OrthoPoint start = Direction(headingIn) * -cut;
            OrthoPoint centre = start + Direction(headingIn + side) * radius;
            double altIn = b.Altitude + (a.Altitude - b.Altitude) * cut / lenIn;
            double altOut = b.Altitude + (c.Altitude - b.Altitude) * cut / lenOut;
            TimeSpan timeIn = b.Time - TimeSpan.FromTicks((long)((b.Time - a.Time).Ticks * cut / lenIn));
            TimeSpan timeOut = b.Time + TimeSpan.FromTicks((long)((c.Time - b.Time).Ticks * cut / lenOut));

            int steps = Math.Max(2, (int)Math.Ceiling(Math.Abs(turn) / ArcStep));
            for (int k = 0; k <= steps; k++)
            {
                double ratio = (double)k / steps;
                OrthoPoint enu = centre + Direction(headingIn + turn * ratio - side) * radius;
                GisGeoPointConst lla = plane.EnuToLla(enu).ChangedAltitude(altIn + (altOut - altIn) * ratio);
                points.Add(new GisWaypoint(lla, speed, timeIn + TimeSpan.FromTicks((long)((timeOut - timeIn).Ticks * ratio))));
            }
            return true;
        }

        /// <summary>
        /// Horizontal unit vector in ENU for a heading clockwise from north
        /// </summary>
        private static OrthoPoint Direction(double heading)
        {
            return new OrthoPoint(Math.Sin(heading), Math.Cos(heading), 0);
        }

        /// <summary>
        /// Clamps each point's altitude and speed change against the one before it. The time
        /// between points is their time difference, or distance over mean speed when the route
        /// has no times.
        /// </summary>
        private void LimitRates(List<GisWaypoint> points)
        {
            for (int j = 1; j < points.Count; j++)
            {
                GisWaypoint prev = points[j - 1], point = points[j];
                double dt = (point.Time - prev.Time).TotalSeconds;
                double meanSpeed = (prev.Speed + point.Speed) / 2;
                if (dt <= 0 && meanSpeed > 0)
                    dt = GisDistance.GetEcefM(prev, point) / meanSpeed;
                if (dt <= 0)
                    continue;

                double maxClimb = MaxVerticalVelocity * dt;
                point.Altitude = Math.Max(prev.Altitude - maxClimb, Math.Min(prev.Altitude + maxClimb, point.Altitude));
                double maxSpeedChange = MaxAbsoluteAcceleration * dt;
                point.Speed = Math.Max(prev.Speed - maxSpeedChange, Math.Min(prev.Speed + maxSpeedChange, point.Speed));
            }
        }
    }
}
