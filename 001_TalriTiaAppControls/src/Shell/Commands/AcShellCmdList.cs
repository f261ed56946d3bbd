using System.Collections.Generic;
using System.Linq;

namespace TalriTiaAppControls.Shell.Commands
{
    /// <summary>
    /// "list": prints each command of the given list with its one-line description, names in
    /// one column. The list is read when the command runs, so commands added later show too.
    /// </summary>
    public abstract class AcShellCmdList : AcShellCmdAbstract
    {
        private readonly List<AcShellCmdAbstract> commands;

        protected AcShellCmdList(List<AcShellCmdAbstract> commands)
        {
            this.commands = commands;
        }

        public override string GetName()
        {
            return "list";
        }

        public override bool Execute(string arguments, IAcShellOutput output)
        {
            int width = commands.Count > 0 ? commands.Max(command => command.GetName().Length) : 0;
            foreach (var command in commands)
            {
                output.PrintLine(command.GetName().PadRight(width + 2) + command.GetShortDetails());
            }
            return true;
        }
    }
}
