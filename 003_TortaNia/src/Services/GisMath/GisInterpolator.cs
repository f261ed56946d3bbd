using System;
using System.Collections.Generic;
using TalriTiaAppUtilities.Common;
using TortaNia.BaseTypes;
using TortaNia.Services.Converters;

namespace TortaNia.Services.GisMath
{
    /// <summary>
    /// Adds points between the waypoints at a fixed time step, moving on the straight ECEF line
    /// between neighbours with linearly changing speed. The original waypoints are kept.
    /// </summary>
    public class GisInterpolator : ITrajectoryTransformer
    {
        private readonly LongTask longTaskNotifier = new LongTask();
        private readonly double timeStep;

        /// <param name="timeStep">Time between added points, in seconds</param>
        public GisInterpolator(double timeStep)
        {
            this.timeStep = timeStep;
        }

        public LongTask GetLongTaskNotifier()
        {
            return longTaskNotifier;
        }

        /// <summary>
        /// Segments whose end is not later than their start get no added points.
        /// </summary>
        public IList<GisWaypoint> ProcessTrajectory(IList<GisWaypoint> route)
        {
            var points = new List<GisWaypoint>();
            longTaskNotifier.ResetCanceled();
            longTaskNotifier.SetProgressRange(0, route.Count - 1);

            for (int i = 0; i < route.Count && longTaskNotifier.IsNotCanceled(); i++)
            {
                GisWaypoint p0 = route[i];
                points.Add(new GisWaypoint(p0));
                if (i + 1 < route.Count && timeStep > 0)
                {
                    GisWaypoint p1 = route[i + 1];
                    double duration = (p1.Time - p0.Time).TotalSeconds;
                    OrthoPoint ecef0 = GisLlaEcef.ToEcef(p0);
                    OrthoPoint ecef1 = GisLlaEcef.ToEcef(p1);
                    // Example: 0 s to 2.5 s with a 1 s step adds the points at 1 s and 2 s.
                    for (int k = 1; k * timeStep < duration; k++)
                    {
                        double t = k * timeStep;
                        double ratio = t / duration;
                        OrthoPoint ecef = ecef0 + (ecef1 - ecef0) * ratio;
                        points.Add(new GisWaypoint(GisLlaEcef.ToLla(ecef), p0.Speed + (p1.Speed - p0.Speed) * ratio,
                            p0.Time + TimeSpan.FromTicks((long)(t * TimeSpan.TicksPerSecond))));
                    }
                }
                longTaskNotifier.UpdateProgress(i);
            }

            return points;
        }
    }
}
