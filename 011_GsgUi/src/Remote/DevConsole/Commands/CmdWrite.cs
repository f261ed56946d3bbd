/*
 * Implements the command that sends the argument text to the device without reading a reply. A
 * write failure is reported on the console instead of ending the command. The automatic
 * error-queue check runs afterwards, so errors the device raised for the written command are still
 * shown.
 */
using System;
using TalriTiaAppControls.Shell;
using WelleVia.Remote.Device.Core;
using GsgUi.Translation;

namespace GsgUi.Remote.DevConsole.Commands
{
    //------------------------------------------------------------------------------
    /// <summary>
    /// Class implements "write" command.
    /// </summary>
    internal class CmdWrite : CmdAbstract
    {
        //------------------------------------------------------------------------------
        public const string CmdName = "write";

        //------------------------------------------------------------------------------
        public CmdWrite(IDevice device) : base(device)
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
            return GetShortDetails() + Environment.NewLine + GsgUiTranslation.ConsoleWriteFormat();
        }

        //------------------------------------------------------------------------------
        public override string GetShortDetails()
        {
            return GsgUiTranslation.ConsoleWriteDescr();
        }

        //------------------------------------------------------------------------------
        protected override bool ExecuteCmd(string arguments, IAcShellOutput output)
        {
            // Whitespace-only input counts as empty: usage is printed and nothing is written.
            if (arguments.Trim().Length == 0)
            {
                output.PrintLine(GetLongDetails());
                return false;
            }

            try
            {
                // The untrimmed argument string is written as given.
                Dev.WriteString(arguments);
            }
            catch (Exception ex)
            {
                CmdErr.ReportError(ex, output);
            }
            // Runs even after a failed write, so queued device errors are printed alongside the
            // reported failure.
            CmdErr.CheckDeviceErrorQueue(Dev, output);
            return true;
        }
    }
}
