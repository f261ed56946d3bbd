using System;
using GeoSimDotNet;

namespace WelleVia.Editors.Trajectory.Rsg
{
  /// <summary>
  /// The insertion index lets the state be computed as if a new item were placed at that position.
  /// </summary>
  public interface IRsgEngineStateProvider
  {
    RsgState GetEngineState(TimeSpan time, int insertionIndex);
    RsgState GetEngineState(TimeSpan time);

    int GetPointTrajectoryIndex(TimeSpan time, int itemIndex);
  }
}
