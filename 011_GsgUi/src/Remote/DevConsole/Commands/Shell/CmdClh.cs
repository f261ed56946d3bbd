/*
 * Gives the inherited shell command translated help text. The short description comes from the
 * translations, and the long form appends the shared no-arguments format on a new line. Running
 * the command is left entirely to AcShellCmdClh, which receives the shell instance.
 */
using System;
using TalriTiaAppControls.Shell;
using TalriTiaAppControls.Shell.Commands;
using GsgUi.Translation;

namespace GsgUi.Remote.DevConsole.Commands.Shell
{
    //------------------------------------------------------------------------------
    /// <summary>
    /// Class implements "clh" command.
    /// </summary>
    internal class CmdClh : AcShellCmdClh
    {
        //------------------------------------------------------------------------------
        public CmdClh(AcShell shell) : base(shell)
        {
        }

        //------------------------------------------------------------------------------
        public override string GetLongDetails()
        {
            return GetShortDetails() + Environment.NewLine + GsgUiTranslation.ConsoleNoArgsFormat();
        }

        //------------------------------------------------------------------------------
        public override string GetShortDetails()
        {
            return GsgUiTranslation.ConsoleClhDescr();
        }
    }
}
