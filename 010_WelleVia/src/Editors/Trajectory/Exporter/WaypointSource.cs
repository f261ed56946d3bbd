using System.Collections.Generic;
using TortaNia.BaseTypes;

namespace WelleVia.Editors.Trajectory.Exporter
{
  /// <summary>
  /// Hands on points already in memory, such as an editor's trajectory.
  /// </summary>
  public class WaypointSource : ISource
  {
    private readonly IList<GisWaypoint> points;
    private string name = string.Empty;

    public WaypointSource(IList<GisWaypoint> pointsList)
    {
      points = pointsList;
    }

    public void SetName(string displayName)
    {
      name = displayName;
    }

    /// <summary>
    /// Returns the list given to the constructor itself.
    /// </summary>
    public IList<GisWaypoint> Read()
    {
      return points;
    }

    public string Name()
    {
      return name;
    }
  }
}
