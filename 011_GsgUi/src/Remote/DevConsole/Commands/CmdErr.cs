/*
 * Implements the command that reads the device error queue and prints either the queued errors or
 * a no-errors message. It also offers static helpers that the other device commands call after
 * each operation. A static switch, shared by every instance and caller, decides whether those
 * automatic checks run; the explicit command ignores the switch. ReportError gives the commands
 * one format for printing a failed operation.
 */
using System;
using TalriTiaAppControls.Shell;
using TalriTiaAppUtilities.Common;
using WelleVia.Exceptions;
using WelleVia.Remote.Device.Core;
using WelleVia.Remote.Utils;
using GsgUi.Translation;

namespace GsgUi.Remote.DevConsole.Commands
{
    //------------------------------------------------------------------------------
    /// <summary>
    /// Class implements "err" command.
    /// </summary>
    internal class CmdErr : CmdAbstract
    {
        //------------------------------------------------------------------------------
        public const string CmdName = "err";

        /// <summary>
        /// Starts true, so automatic checks run until something clears NeedAutoCheckErrorQueue.
        /// </summary>
        private static bool needAutoCheckErrorQueue = true;

        //------------------------------------------------------------------------------
        public CmdErr(IDevice device) : base(device)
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
            return GsgUiTranslation.ConsoleErrDescr();
        }

        //------------------------------------------------------------------------------
        protected override bool ExecuteCmd(string arguments, IAcShellOutput output)
        {
            DoCheckDeviceErrorQueue(Dev, output);
            return true;
        }

        //------------------------------------------------------------------------------
        private static void DoCheckDeviceErrorQueue(IDevice dev, IAcShellOutput output)
        {
            try
            {
                // A return without an exception is taken as an empty queue; a DevSystErrException
                // carries the queued error text, and any other exception passes on to the caller.
                ErrorsChecker.CheckSystErr(dev, null);
                output.PrintLine(GsgUiTranslation.ConsoleNoErrors());
            }
                // Expected exception - take text and print (don't log)
            catch (DevSystErrException ex)
            {
                output.PrintError(ex.ErrorsText);
            }
        }

        //------------------------------------------------------------------------------
        public static void CheckDeviceErrorQueue(IDevice dev, IAcShellOutput output)
        {

            // When the switch is off, nothing is sent to the device and nothing is printed.
            if (needAutoCheckErrorQueue)
            {
                DoCheckDeviceErrorQueue(dev, output);
            }
        }

        public static bool NeedAutoCheckErrorQueue
        {
            get { return needAutoCheckErrorQueue; }
            set { needAutoCheckErrorQueue = value; }
        }

        //------------------------------------------------------------------------------
        public static void ReportError(Exception ex, IAcShellOutput output)
        {
            // Prints the translated generic error, a colon and the exception message on one error
            // line, without logging it.
            output.PrintError(GsgUiTranslation.ErrConsoleExecCmd() + ": " + ex.Message);
        }
    }
}
