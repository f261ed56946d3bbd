using System;

namespace WelleVia.Editors.Trajectory.Rsg
{
  /// <summary>
  /// One entry in the command timeline; TimeLength spans StartTime to EndTime.
  /// </summary>
  public interface RsgModelItem
  {
    string Name { get; }
    RsgCommandsFactory.CommandTableEntry CommandType { get; }

    int Index { get; }
    TimeSpan StartTime { get; }
    TimeSpan EndTime { get; }
    TimeSpan TimeLength { get; }

    /// <summary>
    /// Padding items fill time between commands rather than holding user commands.
    /// </summary>
    bool IsPadding { get; }
    bool IsSelected { get; }

    void AcceptVisitor(IRsgCommandVisitor visitor);
  }
}
