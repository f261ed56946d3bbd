/*
 * Implements the console command that reconnects the shared device to the resource given as the
 * argument, then shows that resource and the identification result in the console window title and
 * in the output. The device is disconnected first, and the title is reset to its plain caption
 * before connecting, so a failed connect does not leave an old resource named there. Failures from
 * Connect propagate to CmdAbstract.Execute, which logs and reports them.
 */
using System;
using TalriTiaAppControls.Shell;
using WelleVia.Remote.Device.Core;
using WelleVia.Utils.Settings;
using GsgUi.Translation;

namespace GsgUi.Remote.DevConsole.Commands
{
    //------------------------------------------------------------------------------
    /// <summary>
    /// Class implements "connect" command.
    /// </summary>
    internal class CmdConnect : CmdAbstract
    {
        //------------------------------------------------------------------------------
        public const string CmdName = "connect";
        private readonly FormConsole _form;

        //------------------------------------------------------------------------------
        public CmdConnect(FormConsole form, IDevice device) : base(device)
        {
            _form = form;
        }

        //------------------------------------------------------------------------------
        public override string GetName()
        {
            return CmdName;
        }

        //------------------------------------------------------------------------------
        public override string GetLongDetails()
        {
            return GetShortDetails() + Environment.NewLine + GsgUiTranslation.ConsoleConnectFormat();
        }

        //------------------------------------------------------------------------------
        public override string GetShortDetails()
        {
            return GsgUiTranslation.ConsoleConnectDescr();
        }

        //------------------------------------------------------------------------------
        protected override bool ExecuteCmd(string arguments, IAcShellOutput output)
        {
            // An empty or whitespace-only argument prints the usage text and reports failure
            // without touching the device.
            if (arguments.Trim().Length == 0)
            {
                output.PrintLine(GetLongDetails());
                return false;
            }

            Dev.Disconnect();
            _form.SetTitle(GsgUiTranslation.TitleConsole());
            // The whole untrimmed argument string is passed as the resource; the timeout comes
            // from the remote connection settings.
            Dev.Connect(arguments, AppSettings.Remote.ConnectionTimeOut.Value);
            _form.SetTitle(String.Format("{0}: {1} - {2}",
                        GsgUiTranslation.TitleConsole(),
                        Dev.GetResource(),
                        Dev.Version.IdnResult));

            output.PrintLine(Dev.Version.IdnResult);
            return true;
        }
    }
}
