using System;

namespace WelleVia.Editors.Trajectory.Rsg
{
  /// <summary>
  /// Commands are cloneable so an edited copy can be changed without altering the one held in the
  /// model.
  /// </summary>
  public interface IRsgCommand : ICloneable
  {
    string Name { get; }
    /// <summary>
    /// Time is settable, so a command can be moved without rebuilding it.
    /// </summary>
    TimeSpan Time { get; set; }

    RsgCommandArguments ArgumentsValue { get; }
    RsgCommandsFactory.CommandTableEntry CommandType { get; }

    void AcceptVisitor(IRsgCommandVisitor visitor);
  }
}
