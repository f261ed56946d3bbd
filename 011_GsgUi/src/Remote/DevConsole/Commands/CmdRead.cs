/*
 * Implements the command that reads one pending reply from the device through a direct read/write
 * handle and prints it; arguments are ignored. A read failure is reported without ending the
 * command, the automatic error-queue check then runs, and the result is success unless that check
 * throws.
 */
using System;
using TalriTiaAppControls.Shell;
using WelleVia.Remote.Device.Core;
using GsgUi.Translation;

namespace GsgUi.Remote.DevConsole.Commands
{
    //------------------------------------------------------------------------------
    /// <summary>
    /// Class implements "read" command.
    /// </summary>
    internal class CmdRead : CmdAbstract
    {
        //------------------------------------------------------------------------------
        public const string CmdName = "read";

        //------------------------------------------------------------------------------
        public CmdRead(IDevice device) : base(device)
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
            return GetShortDetails() + Environment.NewLine + GsgUiTranslation.ConsoleNoArgsFormat();
        }

        //------------------------------------------------------------------------------
        public override string GetShortDetails()
        {
            return GsgUiTranslation.ConsoleReadDescr();
        }

        //------------------------------------------------------------------------------
        protected override bool ExecuteCmd(string arguments, IAcShellOutput output)
        {
            try
            {
                // The handle is disposed as soon as the single read completes, including when the
                // read throws.
                using (var dc = Dev.GetDirectReadWrite())
                {
                    output.PrintLine(dc.ReadString(false));
                }
            }
            catch (Exception ex)
            {
                CmdErr.ReportError(ex, output);
            }
            // Runs even after a failed read, so queued device errors tied to the failure are
            // printed too.
            CmdErr.CheckDeviceErrorQueue(Dev, output);
            return true;
        }
    }
}
