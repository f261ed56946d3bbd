using System;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppUtilities.Common;
using TortaNia.Protocols.Scpi;
using WelleVia.Editors.Trajectory.Rsg;

namespace GsgUi.Editors.Trajectory.Rsg
{
  /// <summary>
  /// Describes a tree node capable of generating SCPI commands. This base class can also act as a container.
  /// </summary>
  internal abstract class RsgControlNode : TreeNode
  {
    /// <summary>
    /// An exception which notifies about an invalid user input which prevents command evaluation
    /// </summary>
    public class InputValidationError : Exception
    {
      public InputValidationError(string msg) : base(msg) { }
    }

    /// <summary>
    /// Guaranteed to be always initialized when the control tree is initialized with CreateControl()
    /// </summary>
    private Control control;

    /// <summary>
    /// Throws InputValidationError when errorCondition is true; callers use it to stop command
    /// evaluation on bad input.
    /// </summary>
    protected void ValidateUserInput(bool errorCondition, string msg)
    {
      if (errorCondition)
      {
        throw new InputValidationError(msg);
      }
    }

    protected RsgControlNode(string nodeName)
        : base(nodeName)
    {
    }

    protected RsgControlNode(string nodeName, RsgCommandControlNode[] childrenNodes)
        : base(nodeName, childrenNodes)
    {
    }

    protected abstract Control DoCreateControl(IRsgCommand command);

    /// <summary>
    /// Given a time instant, generates a single command
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    protected virtual IRsgCommand DoCreateCommand(TimeSpan time)
    {
      // Derived class shall return null if no command generation is needed
      return null;
    }

    /// <summary>
    /// Given a time instant and a state provider, generates one or more commands which are associated with the wrapping control node. <br/>
    /// The state provider provides the states of all the signal generator blocks which precede (=have lower priority rank than) the current block.<br/>
    /// The state provider can therefore be viewed as the expected state of the device at the time when command with the wrapping node should execute
    /// </summary>
    /// <param name="time"></param>
    /// <param name="stateProvider"></param>
    /// <returns></returns>
    protected virtual IRsgCommand[] DoCreateCommands(TimeSpan time, IRsgEngineStateProvider stateProvider)
    {
      // Default path wraps the single command from DoCreateCommand; null means this node produces
      // nothing.
      var res = DoCreateCommand(time);
      if (res == null)
      {
        return null;
      }

      return new[] { res };
    }

    /// <summary>
    /// Creates a control which represents the unit's properties
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public Control CreateControl(RsgModelItem item = null)
    {
      // A null item yields the command reference for an empty form, so DoCreateControl may receive
      // a null command.
      var cmd = RsgModel.GetDirectCommandRef(item);
      // The control is kept so DeleteControl can detach it later.
      control = DoCreateControl(cmd);
      return control;
    }

    /// <summary>
    /// Generates SCPI meaningful commands from the defined form
    /// </summary>
    /// <returns></returns>
    public RsgModelItem[] CreateRsgItems(TimeSpan time, IRsgEngineStateProvider stateProvider)
    {
      // Null result means the node generates no commands and null is returned to the caller.
      var cmds = DoCreateCommands(time, stateProvider);
      if (cmds == null)
      {
        return null;
      }

      var res = new RsgModelItem[cmds.Length];
      for (int i = 0; i < cmds.Length; i++)
      {
        // A single null entry voids the whole batch: null is returned instead of a partial array.
        if (cmds[i] == null)
        {
          return null;
        }

        res[i] = RsgModel.CreateModelItem(cmds[i]);
      }

      return res;
    }

    /// <summary>
    /// Removes the control from the form hierarchy
    /// </summary>
    public void DeleteControl()
    {
      // DeleteControl needs CreateControl to have run first; the control is dereferenced without a
      // null check.
      if (control.Parent != null)
      {
        control.Parent.Controls.Remove(control);
      }

      control = null;
    }
  }
}
