using System;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppUtilities.Units;
using WelleVia.Editors.Trajectory.Rsg;
using RsgCommandsFactory = WelleVia.Editors.Trajectory.Rsg.RsgCommandsFactory;

namespace GsgUi.Editors.Trajectory.Rsg
{
  /// <summary>
  /// Commands which have a variable number of arguments. By this definition, each such command has relevant units. 
  /// The number of arguments depends only on the command type
  /// </summary>
  internal abstract class ParametrizedCommandNode : RsgCommandControlNode
  {
    /// <summary>
    /// Provides one numeric control for each argument of the command. Valid when the node is displayed.
    /// </summary>
    protected NumericCtrl[] numerics;
    
    private ToolTip toolTip;

    public ParametrizedCommandNode(RsgCommandsFactory.CommandTableEntry commandType)
        : base(commandType)
    {
    }

    protected sealed override Control DoCreateControl(IRsgCommand command)
    {
      // A command shown in this node must be of the node's own type; a mismatch is rejected before
      // any control is built.
      if (command != null && command.CommandType != CommandType)
      {
        throw new RsgCommandsFactory.RsgCommandArgumentsFormatException(CommandType, command.CommandType);
      }

      toolTip = new ToolTip();

      var tup = new FieldTupleControl { AutoSize = true };
      // Layout is suspended while all fields are added and resumed once at the end.
      tup.SuspendLayout();

      var argFormat = CommandType.ArgumentsFormat;
      // One numeric field per argument, indexed like ArgumentsFormat so DoCreateCommands can read
      // them back by position.
      numerics = new NumericCtrl[argFormat.Count];
      // Construct the set of numeric controls
      for (int i = 0; i < argFormat.Count; i++)
      {
        var controlTitle = UnitsUtils.CombineWithUnits(argFormat[i].ArgumentFriendlyName, argFormat[i].ValueDesc.UnitsOfMeasure);
        numerics[i] = new NumericCtrl { SelectAllOnEnter = true };
        UnitsDisplayUtils.ConfigureNumericControl(numerics[i], argFormat[i].ValueDesc, toolTip);

        // Without a command the default arguments are shown
        if (command != null)
        {
          // The argument value is cast to double then decimal; it must hold a double or the cast
          // throws.
          numerics[i].Value = (decimal)(double)command.ArgumentsValue[i];
        }

        tup.AddControl(controlTitle, numerics[i], null);
      }

      tup.ResumeLayout();
      return tup;
    }

    /// <summary>
    /// Needs DoCreateControl to have run, because the argument values are read from the numeric
    /// fields it created.
    /// </summary>
    protected sealed override IRsgCommand[] DoCreateCommands(TimeSpan time, IRsgEngineStateProvider stateProvider)
    {
      var argFormat = CommandType.ArgumentsFormat;
      var args = new double[argFormat.Count];
      for (int i = 0; i < argFormat.Count; i++)
      {
        // Arguments are taken in ArgumentsFormat order, matching the field order built in
        // DoCreateControl.
        args[i] = numerics[i].DoubleValue;
      }

      var arguments = new RsgCommandArguments(argFormat, args);
      var cmd = RsgCommandsFactory.CreateFromType(CommandType, time, arguments);

      return new[] { cmd };
    }
  }
}
