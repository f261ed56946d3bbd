using System;
using TortaNia.BaseTypes;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
  /// <summary>
  /// Read-only waypoint; it exposes both planar and geographic coordinates, which callers expect to
  /// describe the same point.
  /// </summary>
  public interface Waypoint
  {
    TimeSpan Time { get; }
    OrthoPoint OrthoCoord { get; }
    GisGeoPointConst GeoCoord { get; }
    double Velocity { get; }
    double Speed { get; }
    double Latitude { get; }
    double Longitude { get; }
    double Altitude { get; }
    bool IsReachable { get; }
  }
}
