/*
 * Gives the inherited shell command translated help text. The short description comes from the
 * translations, and the long form appends the shared no-arguments format on a new line. Running
 * the command is left entirely to AcShellCmdList, which receives the list of registered commands.
 */
using System;
using System.Collections.Generic;
using TalriTiaAppControls.Shell;
using TalriTiaAppControls.Shell.Commands;
using GsgUi.Translation;

namespace GsgUi.Remote.DevConsole.Commands.Shell
{
    //------------------------------------------------------------------------------
    /// <summary>
    /// Class implements "list" command.
    /// </summary>
    internal class CmdList : AcShellCmdList
    {
        //------------------------------------------------------------------------------
        public CmdList(List<AcShellCmdAbstract> commands) : base(commands)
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
            return GsgUiTranslation.ConsoleListDescr();
        }
    }
}
