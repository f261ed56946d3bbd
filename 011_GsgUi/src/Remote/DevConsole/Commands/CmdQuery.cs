/*
 * Implements the command that sends the argument text to the device as a query and prints the
 * reply. A failed query is reported on the console without ending the command, and the automatic
 * error-queue check follows in either case. Once an argument was given, the command reports
 * success.
 */
using System;
using TalriTiaAppControls.Shell;
using WelleVia.Remote.Device.Core;
using GsgUi.Translation;

namespace GsgUi.Remote.DevConsole.Commands
{
    //------------------------------------------------------------------------------
    /// <summary>
    /// Class implements "query" command.
    /// </summary>
    internal class CmdQuery : CmdAbstract
    {
        //------------------------------------------------------------------------------
        public const string CmdName = "query";

        //------------------------------------------------------------------------------
        public CmdQuery(IDevice device) : base(device)
        {
        }

        //------------------------------------------------------------------------------
        public override string GetName()
        {
            return CmdName;
        }

        //------------------------------------------------------------------------------
        public override string GetLongDetails()
        {
            return GetShortDetails() + Environment.NewLine + GsgUiTranslation.ConsoleQueryFormat();
        }

        //------------------------------------------------------------------------------
        public override string GetShortDetails()
        {
            return GsgUiTranslation.ConsoleQueryDescr();
        }

        //------------------------------------------------------------------------------
        protected override bool ExecuteCmd(string arguments, IAcShellOutput output)
        {
            // No argument: the usage text is printed and nothing is sent.
            if (arguments.Trim().Length == 0)
            {
                output.PrintLine(GetLongDetails());
                return false;
            }

            try
            {
                output.PrintLine(Dev.QueryString(arguments, false));
            }
            catch (Exception ex)
            {
                CmdErr.ReportError(ex, output);
            }
            // Outside the try, so an exception from the error check itself is left to
            // CmdAbstract.Execute.
            CmdErr.CheckDeviceErrorQueue(Dev, output);
            return true;
        }
    }
}
