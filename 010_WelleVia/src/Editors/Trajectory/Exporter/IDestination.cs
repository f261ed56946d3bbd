/*
 * Target that accepts a list of waypoints, exposes a point count, and supplies a LongTask and a
 * name.
 */
using System.Collections.Generic;
using TalriTiaAppUtilities.Common;
using TortaNia.BaseTypes;

namespace WelleVia.Editors.Trajectory.Exporter
{
    public interface IDestination
    {
        void Write(IList<GisWaypoint> points);
        int PointsCount { get; }

        LongTask Task();
        string Name();
    }
}
