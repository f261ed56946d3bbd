/*
 * Collects waypoint timed pairs, one at a time or as a list, and can be cleared.
 */
using System.Collections.Generic;


namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    public interface IPositionDiffModel
    {
        void Add(WaypointTimedPair pair);
        void Add(IList<WaypointTimedPair> pairs);
        void Clear();
    }
}
