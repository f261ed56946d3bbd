/*
 * Holds the waypoint list passed to Write in memory, so callers can read it back later through
 * Points and PointsCount.
 */
using System.Collections.Generic;
using TortaNia.BaseTypes;

namespace WelleVia.Editors.Trajectory.Exporter
{
  public class MemoryDestination : IDestination
  {
    private string name;

    private IList<GisWaypoint> points;

    public MemoryDestination(string displayName)
    {
      name = displayName;
    }

    public int PointsCount
    {
      get
      {
        // Before any Write, points is null: the count reports 0, but Points itself returns null.
        if (points == null)
        {
          return 0;
        }

        return points.Count;
      }
    }

    public IList<GisWaypoint> Points => points;

    public void Write(IList<GisWaypoint> pointsList)
    {
      // Keeps the caller's list reference, not a copy, so later changes to that list show through
      // Points.
      points = pointsList;
    }

    public TalriTiaAppUtilities.Common.LongTask Task()
    {
      return null;
    }

    public string Name()
    {
      return name;
    }
  }
}
