/*
 * Base for the device console commands. It keeps the device handed to the constructor and wraps
 * every run in a catch-all, so a subclass only implements ExecuteCmd. An exception escaping
 * ExecuteCmd is logged, reported to the shell as a translated error line and turned into a false
 * result, so it never reaches the shell itself.
 */
using System;
using TalriTiaAppControls.Shell;
using TalriTiaAppControls.Shell.Commands;
using TalriTiaAppUtilities.ObnevelLog;
using GsgUi.Translation;
using WelleVia.Remote.Device.Core;

namespace GsgUi.Remote.DevConsole.Commands
{
    //------------------------------------------------------------------------------
    /// <summary>
    /// Base abstract class for generic commands
    /// </summary>
    internal abstract class CmdAbstract : AcShellCmdAbstract
    {
        protected readonly IDevice Dev;

        //------------------------------------------------------------------------------
        protected CmdAbstract(IDevice device)
        {
            Dev = device;
        }

        //------------------------------------------------------------------------------
        public override bool Execute(string arguments, IAcShellOutput output)
        {
            try
            {
                return ExecuteCmd(arguments, output);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                output.PrintError(GsgUiTranslation.ErrConsoleExecCmd());
            }
            // Reached only when ExecuteCmd threw; a normal run returns its own result from inside
            // the try.
            return false;
        }

        //------------------------------------------------------------------------------
        protected abstract bool ExecuteCmd(string arguments, IAcShellOutput output);
    }
}
