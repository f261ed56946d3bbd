/*
 * Implements a command that sends one device command again and again at a fixed period in
 * milliseconds, until the shell cancels the run. Each tick echoes the command, prints the reply
 * for query-like commands, reports errors and runs the automatic error-queue check. A thread-pool
 * timer does this work while the calling thread polls for cancellation. The period and the command
 * are kept in fields that Initialize fills before the timer starts.
 */
using System;
using System.Threading;
using TalriTiaAppControls.Shell;
using TalriTiaAppUtilities.ObnevelLog;
using GsgUi.Translation;
using WelleVia.Remote.Device.Core;

namespace GsgUi.Remote.DevConsole.Commands
{
    //------------------------------------------------------------------------------
    /// <summary>
    /// Class implements "loop" command.
    /// </summary>
    internal class CmdLoop : CmdAbstract
    {
        //------------------------------------------------------------------------------
        public const string CmdName = "loop";
        private int _rate;
        private string _command;

        //------------------------------------------------------------------------------
        public CmdLoop(IDevice device) : base(device)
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
            return GetShortDetails() + Environment.NewLine + GsgUiTranslation.ConsoleLoopFormat();
        }

        //------------------------------------------------------------------------------
        public override string GetShortDetails()
        {
            return GsgUiTranslation.ConsoleLoopDescr();
        }

        //------------------------------------------------------------------------------
        protected override bool ExecuteCmd(string arguments, IAcShellOutput output)
        {
            if (! Initialize(arguments, output))
            {
                return false;
            }

            // Set while a tick runs, so a tick that fires before the previous one finishes is
            // skipped rather than run on top of it.
            var isBusy = false;
            var timer = new Timer(o =>
            {
                if (isBusy)
                {
                    return;
                }
                isBusy = true;
                try
                {
                    output.PrintLine(_command);
                    using (var dc = Dev.GetDirectReadWrite())
                    {
                        dc.WriteString(_command);
                        // A reply is read only when a question mark appears after the first
                        // character: for "*IDN?" the index is 4, so the reply is read, while a
                        // command without '?' is only written.
                        if (_command.IndexOf("?") > 0)
                        {
                            output.PrintLine(dc.ReadString(false));
                        }
                    }
                }
                catch (Exception ex)
                {
                    CmdErr.ReportError(ex, output);
                }
                try
                {
                    CmdErr.CheckDeviceErrorQueue(Dev, output);
                }
                catch (Exception ex)
                {
                    CmdErr.ReportError(ex, output);
                }
                finally
                {
                    isBusy = false;
                }
            }, null, 0, _rate);

            // Cancellation is polled once a second, so ticks may continue for up to a second after
            // a stop request.
            while (IsNotCancelled())
            {
                Thread.Sleep(1000);
            }

            // Dispose(WaitHandle) signals the event once pending callbacks have finished, so
            // waiting on it keeps any tick from using the device or the output after the command
            // returns.
            var ev = new AutoResetEvent(false);
            timer.Dispose(ev);
            ev.WaitOne();

            return true;
        }
        
        //------------------------------------------------------------------------------
        private bool Initialize(string arguments, IAcShellOutput output)
        {
            try
            {
                // Example: "500 *IDN?" gives a 500 ms period and the command "*IDN?"; a missing or
                // non-numeric period makes Parse throw and lands in the usage path below.
                var split = arguments.Split(' ');
                _rate = Int32.Parse(split[0].Trim());
                if (_rate <= 0)
                {
                    throw new Exception();
                }
                _command = arguments.Substring(split[0].Length).Trim();

                return true;
            }
            catch
            {
                output.PrintLine(GetLongDetails());
                return false;
            }
        }
    }
}
