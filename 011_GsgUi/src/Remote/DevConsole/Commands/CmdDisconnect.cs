/*
 * Implements the console command that disconnects the shared device and resets the console window
 * title to its plain caption. Any arguments are ignored, and its usage text is the shared
 * no-arguments format.
 */
using System;
using TalriTiaAppControls.Shell;
using WelleVia.Remote.Device.Core;
using GsgUi.Translation;

namespace GsgUi.Remote.DevConsole.Commands
{
    internal class CmdDisconnect : CmdAbstract
    {
        //------------------------------------------------------------------------------
        public const string CmdName = "disconnect";
        private readonly FormConsole _form;

        //------------------------------------------------------------------------------
        public CmdDisconnect(FormConsole form, IDevice device) : base(device)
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
            return GetShortDetails() + Environment.NewLine + GsgUiTranslation.ConsoleNoArgsFormat();
        }

        //------------------------------------------------------------------------------
        public override string GetShortDetails()
        {
            return GsgUiTranslation.ConsoleDisconnectDescr();
        }

        //------------------------------------------------------------------------------
        protected override bool ExecuteCmd(string arguments, IAcShellOutput output)
        {
            // Runs whatever the arguments are; an exception from Disconnect is caught and reported
            // by CmdAbstract.Execute, and the title then stays as it was.
            Dev.Disconnect();
            _form.SetTitle(GsgUiTranslation.TitleConsole());
            return true;
        }
    }
}
