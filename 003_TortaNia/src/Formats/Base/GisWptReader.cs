/*
 * Abstract base for readers that turn a file at a path into waypoints, optionally reporting
 * progress, with public default speed and altitude fields.
 */
using TalriTiaAppUtilities.Common;
using TortaNia.BaseTypes;
using System.Collections.Generic;

namespace TortaNia.Formats.Base
{
  public abstract class GisWptReader
  {
    public double DefaultSpeed;
    public double DefaultAltitude;

    public abstract IList<GisWaypoint> Read(
      string path,
      InterfaceProgressTask progress = null);
  }
}
