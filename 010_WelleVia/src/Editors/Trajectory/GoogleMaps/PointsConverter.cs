using System.Collections.Generic;
using TortaNia.BaseTypes;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    /// <summary>
    /// Turns model waypoints into the GIS waypoints the file writers and the converter take.
    /// </summary>
    public static class PointsConverter
    {
        public static List<GisWaypoint> ToGisPoints(IEnumerable<Waypoint> points)
        {
            var result = new List<GisWaypoint>();
            foreach (var point in points)
                result.Add(new GisWaypoint(point.GeoCoord, point.Speed, point.Time));
            return result;
        }
    }
}
