/*
 * Source that returns a list of waypoints from Read and has a name.
 */
using System.Collections.Generic;
using TortaNia.BaseTypes;

namespace WelleVia.Editors.Trajectory.Exporter
{
    public interface ISource
    {
        IList<GisWaypoint> Read();
        string Name();
    }
}
