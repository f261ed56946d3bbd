/*
 * Program hands the application lifecycle to a shared ProgramMain instance. Main subscribes the
 * before-run, main-body, shutdown and error handlers, then calls Run. OnBeforeRun loads settings,
 * restores default folders when the scenario repository folder is missing, then sets up
 * translation, logging, the exception converter, security, emulator parameters, remote classes and
 * the HTTP server. DoMain builds the maximized main frame, registers it with ProgramMain and runs
 * the message loop. OnBeforeShutdown releases remote classes, saves settings to the path they were
 * loaded from and stops the HTTP server.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Application;
using TalriTiaAppUtilities.ObnevelLog;
using TalriTiaAppUtilities.Translation;
using WelleVia.Exceptions;
using WelleVia.Remote;
using WelleVia.Remote.Device.Core;
using WelleVia.Utils.Security;
using WelleVia.Utils.Settings;
using WelleVia.Utils.Settings.Groups;
using GsgStudioView.App.MainFrame;
using GsgUi.Common;
using GsgStudioView.Translation;

namespace GsgStudioView.App
{
    static class Program
    {
        static readonly ProgramMain main = new ProgramMain();

        /// <summary>
        /// Forwards add and remove to the ProgramMain event, so outside subscribers attach to the
        /// same event as OnBeforeShutdown.
        /// </summary>
        public static event Action BeforeShutdown
        {
            add { main.BeforeShutdown += value; }
            remove { main.BeforeShutdown -= value; }
        }

        #region Main

        [STAThread]
        static void Main(string[] args)
        {
            main.BeforeRun += OnBeforeRun;
            main.DoMain += DoMain;
            main.BeforeShutdown += OnBeforeShutdown;
            // Any exception ProgramMain reports is shown through MsgBox.Error, with null as its
            // second argument.
            main.Error += ex => MsgBox.Error(ex, null);
            main.Run(args);
        }

        #endregion Main

        /// <summary>
        /// Stays null until DoMain runs, so MainForm returns null before that point.
        /// </summary>
        private static FormMainFrame mainForm;

        public static FormMainFrame MainForm { get { return mainForm; } }

        private static void DoMain()
        {
            mainForm = new FormMainFrame();
            mainForm.WindowState = FormWindowState.Maximized;
            // The form is registered with ProgramMain before Application.Run, which blocks until
            // the form closes.
            main.SetMainForm(mainForm);
            Application.Run(mainForm);
        }

        private static void OnBeforeRun()
        {
            // load application settings
            AppSettings.Load(AppPath.GetPathSettings());
            // first run and restore to default
            if (!Directory.Exists(AppSettings.Scenario.RepoPath.Value))
            {
                // A missing repository folder is taken as a first run, so all three paths are
                // reset together, even if the log or emulator folders already existed.
                AppSettings.Scenario.RepoPath.Value = AppPath.GetDirAppRepo();
                AppSettings.General.LogPath.Value = AppPath.GetDirAppLogs();
                AppSettings.Emulator.FsRoot.Value = AppSettingGroupEmulator.GetDirAppEmuFsRoot();
                Directory.CreateDirectory(AppSettings.Scenario.RepoPath.Value);
                Directory.CreateDirectory(AppSettings.General.LogPath.Value);
                Directory.CreateDirectory(AppSettings.Emulator.FsRoot.Value);
            }

            // Both calls read values that were just loaded or reset, so they must follow the
            // settings block; logging writes into the LogPath folder created above.
            InitializeTranslation();
            InitializeLog();

            // add global exception converter
            MsgBox.AddExceptionConverter(ExceptionConverters.ConvertVisaException);

            // disable registration
            SecurityManager.SetRegistrationRequired(false);
            SecurityManager.Initialize();

            EmulatorParams.Initialize();

            RemoteClassFactory.Initialize();

            GsgUiServices.RunHttpServer();
        }

        private static void InitializeLog()
        {
            Logger log = Log.Create("AppLog");
            log.AddPreprocessor(new PrependTimestamp());
            log.AddTarget(new LogFile(Path.Combine(AppSettings.General.LogPath.Value, "app.log"), 2097152));
        }

        private static void InitializeTranslation()
        {
            // The language is found by the name stored in settings, so a changed UI language takes
            // effect on the next start.
            TranslationEngine.CurrentLanguage = SupportedLanguages.GetLanguageByName(AppSettings.General.UiLanguageName.Value);
        }

        /// <summary>
        /// Public and also subscribed in Main. Remote classes are uninitialized before the settings
        /// are saved.
        /// </summary>
        public static void OnBeforeShutdown()
        {
            // uninitialize remote device provider classes
            RemoteClassFactory.UnInitialize();

            // save application settings (its folder is missing on a first run)
            Directory.CreateDirectory(AppPath.GetDirAppData());
            AppSettings.Save(AppPath.GetPathSettings());

            GsgUiServices.StopHttpServer();
        }
    }
}
