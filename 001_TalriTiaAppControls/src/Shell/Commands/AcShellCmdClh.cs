namespace TalriTiaAppControls.Shell.Commands
{
    /// <summary>
    /// "clh": forgets the command history of the shell. The help texts come from the derived
    /// class.
    /// </summary>
    public abstract class AcShellCmdClh : AcShellCmdAbstract
    {
        private readonly AcShell shell;

        protected AcShellCmdClh(AcShell shell)
        {
            this.shell = shell;
        }

        public override string GetName()
        {
            return "clh";
        }

        public override bool Execute(string arguments, IAcShellOutput output)
        {
            shell.ClearHistory();
            return true;
        }
    }
}
