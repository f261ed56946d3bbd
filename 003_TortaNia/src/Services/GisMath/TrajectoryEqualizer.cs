/*
 * Replaces the altitude and/or speed of every waypoint in a trajectory with fixed values. Those
 * values come from the public Altitude and Speed fields, which must be set before
 * ProcessTrajectory is called. It offers no long-task notifier.
 */
using System.Collections.Generic;
using TortaNia.BaseTypes;
using TalriTiaAppUtilities.Common;

namespace TortaNia.Services.GisMath
{
    public class TrajectoryEqualizer : ITrajectoryTransformer
    {
        public double? Altitude = null;
        public double? Speed = null;

        public TrajectoryEqualizer()
        {}

        public IList<GisWaypoint> ProcessTrajectory(IList<GisWaypoint> points)
        {
            // With neither field set, the input list itself is returned. Otherwise a new list of
            // new GisWaypoint objects, built from each input point, is returned.
            if (Altitude != null || Speed != null)
            {
                var equalizedPoints = new List<GisWaypoint>(points.Count);
                foreach (var point in points)
                {
                    var equalizedPoint = new GisWaypoint(point);
                    if (Altitude != null)
                    {
                        equalizedPoint.Altitude = Altitude.Value;
                    }
                    if (Speed != null)
                    {
                        equalizedPoint.Speed = Speed.Value;
                    }

                    equalizedPoints.Add(equalizedPoint);
                }

                return equalizedPoints;
            }

            return points;
        }

        /// <summary>
        /// Returns null, so callers must handle the absence of a notifier.
        /// </summary>
        public LongTask GetLongTaskNotifier()
        {
            return null;
        }

    }
}
