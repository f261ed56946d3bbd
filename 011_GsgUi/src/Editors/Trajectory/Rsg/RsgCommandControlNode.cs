/*
 * Base for tree nodes tied to one command table entry, which is fixed at construction and exposed
 * read-only. The node text is either supplied by the caller or composed from the entry's header
 * format, followed by the command name in parentheses.
 */
using System.Windows.Forms;
using TortaNia.Protocols.Scpi;
using WelleVia.Editors.Trajectory.Rsg;
using RsgCommandsFactory = WelleVia.Editors.Trajectory.Rsg.RsgCommandsFactory;

namespace GsgUi.Editors.Trajectory.Rsg
{
  /// <summary>
  /// Tree nodes which represent commands
  /// </summary>
  internal abstract class RsgCommandControlNode : RsgControlNode
  {
    private readonly RsgCommandsFactory.CommandTableEntry cmdType;

    public string CommandName
    {
      get { return cmdType.CommandName; }
    }

    public RsgCommandsFactory.CommandTableEntry CommandType
    {
      get { return cmdType; }
    }

    protected RsgCommandControlNode(RsgCommandsFactory.CommandTableEntry commandType)
        : base(ComposeNodeName(commandType))
    {
      cmdType = commandType;
    }

    protected RsgCommandControlNode(RsgCommandsFactory.CommandTableEntry commandType, string customNodeName)
      : base(customNodeName)
    {
      cmdType = commandType;
    }

    private static string ComposeNodeName(RsgCommandsFactory.CommandTableEntry commandType)
    {
      var headerFormat = commandType.HeaderFormat;
      var hint = $" ({commandType.CommandName})";

      if (headerFormat != null)
      {
        return headerFormat.ToString(HeaderFormat.OutputStyle.TreeName) + hint;
      }

      // For a command named X with no header format, the text is "<Unknown format>  (X)", with two
      // spaces because the hint already begins with one.
      return "<Unknown format> " + hint;
    }
  }
}
