namespace TalriTiaAppControls.Shell.Commands
{
    /// <summary>
    /// "cls": clears the shell's screen. The help texts come from the derived class.
    /// </summary>
    public abstract class AcShellCmdCls : AcShellCmdAbstract
    {
        private readonly AcShell shell;

        protected AcShellCmdCls(AcShell shell)
        {
            this.shell = shell;
        }

        public override string GetName()
        {
            return "cls";
        }

        public override bool Execute(string arguments, IAcShellOutput output)
        {
            shell.Clear();
            return true;
        }
    }
}
