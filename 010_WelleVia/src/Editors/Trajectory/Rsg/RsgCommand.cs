/*
 * RsgCommand holds a command's table entry, argument list and execution time, and concrete
 * commands read their typed values from args by index. Arguments come either as defaults from the
 * entry's format or as given values that RsgCommandArguments checks for count and range, throwing
 * RsgCommandArgumentsFormatException otherwise.
 */
using System;
using TortaNia.BaseTypes;
using TalriTiaAppUtilities.Units;

namespace WelleVia.Editors.Trajectory.Rsg
{
  /// <summary>
  /// Class provides base implementation of IRsgCommand.
  /// Class is not thread-safe.
  /// </summary>
  public abstract class RsgCommand : IRsgCommand, ICloneable
  {
    /// <summary>
    /// Constructs command and initializes arguments to default values.
    /// </summary>
    protected RsgCommand(RsgCommandsFactory.CommandTableEntry tableEntry)
    {
      this.tableEntry = tableEntry;
      args = RsgCommandArguments.CreateDefaultArgumentList(tableEntry.ArgumentsFormat);
      time = TimeSpan.Zero;
    }
    private RsgCommand(RsgCommandsFactory.CommandTableEntry tableEntry, TimeSpan timeToExec, RsgCommandArguments arguments)
    {
      RsgCommandsFactory.EnsureFormatMatches(tableEntry, arguments);

      this.tableEntry = tableEntry;
      // A null argument list falls back to the format's default values.
      args = arguments != null
        ? arguments
        : RsgCommandArguments.CreateDefaultArgumentList(tableEntry.ArgumentsFormat);
      time = timeToExec;
    }
    /// <summary>
    /// The raw values are wrapped first, so a wrong count or an out-of-range value throws before
    /// the private constructor runs.
    /// </summary>
    protected RsgCommand(RsgCommandsFactory.CommandTableEntry tableEntry, TimeSpan timeToExec, params double[] arguments)
      : this(tableEntry, timeToExec, RsgCommandArguments.CreateArgumentsList(tableEntry.ArgumentsFormat, arguments))
    {
      
    }
    public abstract void AcceptVisitor(IRsgCommandVisitor visitor);

    #region IRsgCommand Members
    public string Name { get { return tableEntry.CommandName; } }
    public RsgCommandsFactory.CommandTableEntry CommandType { get { return tableEntry; } }
    public RsgCommandArguments ArgumentsValue { get { return args; } }
    internal void SetArgumentsDirectly(RsgCommandArguments args)
    {
      // The replacement list must match this command's table entry.
      RsgCommandsFactory.EnsureFormatMatches(tableEntry, args);
      this.args = args;
    }
    public TimeSpan Time
    {
      get { return time; }
      set { time = value; }
    }
    public RsgCommand Clone()
    {
      // The copy shares the same args instance and only diverges once one side assigns a new one,
      // as the KeepGoingCommand.TimeLength setter does.
      var copy = (RsgCommand)MemberwiseClone();
      return copy;
    }

    #endregion

    #region ICloneable Members
    object ICloneable.Clone()
    {
      return Clone();
    }

    #endregion

    protected readonly RsgCommandsFactory.CommandTableEntry tableEntry;
    protected RsgCommandArguments args;
    protected TimeSpan time;
  }
}
