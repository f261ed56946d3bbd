using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.ObnevelLog;
using TalriTiaAppUtilities.Translation;
using TortaNia.BaseTypes;
using WelleVia.Editors.Trajectory.Rsg;
using WelleVia.Exceptions;
using WelleVia.Remote;
using WelleVia.Remote.Device.Core;
using WelleVia.Utils.Security;
using WelleVia.Utils.Settings;
using GsgUi.Common;
using GsgUi.Editors.Trajectory.Rsg;
using GsgStudio.Tests.WelleViaRemote;
using GsgStudioView.App;
using GsgStudioView.App.MainFrame;
using GsgStudioView.App.Settings;
using GsgStudioView.Translation;
using Xunit;
using Xunit.Abstractions;

namespace GsgStudio.Tests.GsgStudioView
{
    /// <summary>
    /// The program's start as far as a test can take it: Program's start steps with the settings
    /// in a temporary folder, then the main frame, its launchers and menus, and File > Exit.
    /// Shares EmulatorParams and RemoteClassFactory with the device tests, so it runs with them.
    /// </summary>
    [Collection(RemoteTestCollection.Name)]
    public class MainFrameTests
    {
        private readonly ITestOutputHelper output;
        private readonly List<string> dialogs = new List<string>();
        private readonly List<Exception> shownErrors = new List<Exception>();
        private string nextFileName;

        public MainFrameTests(ITestOutputHelper output)
        {
            this.output = output;
        }

        [Fact]
        public void MainFrameOpensEveryToolAndMenuActionThenExitsWithTheSettingsSaved()
        {
            // Program.Main runs on an STA thread; so does this.
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try { RunProgram(); }
                catch (Exception e) { failure = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            dialogs.ForEach(output.WriteLine);
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        private void RunProgram()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string settingsPath = Path.Combine(dir, "AppSettings.properties");

            // Program.OnBeforeRun, with the settings file and the first-run folders in dir.
            AppSettings.Load(settingsPath);
            AppSettings.Scenario.RepoPath.Value = Path.Combine(dir, "Repository") + Path.DirectorySeparatorChar;
            AppSettings.General.LogPath.Value = Path.Combine(dir, "Logs") + Path.DirectorySeparatorChar;
            AppSettings.Emulator.FsRoot.Value = Path.Combine(dir, "Emulator", "FsRoot") + Path.DirectorySeparatorChar;
            AppSettings.Emulator.IsUsed.Value = 1;
            Directory.CreateDirectory(AppSettings.Scenario.RepoPath.Value);
            // Mono's file dialogs start in the desktop folder and refuse to work without it.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            Directory.CreateDirectory(AppSettings.Emulator.FsRoot.Value);
            TranslationEngine.CurrentLanguage = SupportedLanguages.GetLanguageByName(AppSettings.General.UiLanguageName.Value);
            Logger log = Log.Create("AppLog");
            log.AddPreprocessor(new PrependTimestamp());
            log.AddTarget(new LogFile(Path.Combine(AppSettings.General.LogPath.Value, "app.log"), 2097152));
            MsgBox.AddExceptionConverter(ExceptionConverters.ConvertVisaException);
            // Records every exception the program shows in an error box (converters see them all).
            MsgBox.AddExceptionConverter(e => { shownErrors.Add(e); return null; });
            SecurityManager.SetRegistrationRequired(false);
            SecurityManager.Initialize();
            EmulatorParams.Initialize();
            RemoteClassFactory.Initialize();
            GsgUiServices.RunHttpServer();

            // Answers every modal dialog the actions open (message boxes, file dialogs, ...).
            var dialogTimer = new System.Windows.Forms.Timer { Interval = 300 };
            dialogTimer.Tick += (o, e) => AnswerDialogs();
            dialogTimer.Start();
            try
            {
                // Program.DoMain (Program.MainForm is the frame the menus reach)
                var form = new FormMainFrame();
                form.WindowState = FormWindowState.Maximized;
                typeof(Program).GetField("mainForm", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, form);
                form.Show();
                // OnFormShown: not registered and not required, so the tips box opens.
                Pump(() => form.MdiChildren.OfType<FormAppTipsBox>().Any());
                Assert.Single(form.MdiChildren.OfType<FormAppTipsBox>());

                OpenEveryLauncher(form);
                FileActions(form);
                ToolsViewWindowHelpActions(form);

                // File > Exit, then Program.OnBeforeShutdown with the settings path above.
                form.menuItemExit.PerformClick();
                Pump(() => form.IsDisposed || !form.Visible);
                Assert.False(form.Visible);
                RemoteClassFactory.UnInitialize();
                AppSettings.Save(settingsPath);
                GsgUiServices.StopHttpServer();
            }
            finally
            {
                dialogTimer.Stop();
                foreach (var open in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList())
                    open.Dispose();
            }

            Assert.Empty(shownErrors);
            // What Settings stored on OK and the recent file are in the saved file.
            AppSettings.Load(settingsPath);
            Assert.Equal(20000, AppSettings.Trajectory.MaxEpochs.Value);
            Assert.Contains("test.traj", AppSettings.General.RecentFiles.Value);
        }

        private void OpenEveryLauncher(FormMainFrame form)
        {
            var launchers = new Dictionary<ToolStripMenuItem, string>
            {
                { form.menuItemScenarioEditor, "FormScenarioEditor" },
                { form.menuItemRsgEditor, "RsgEditor" },
                { form.menuItemTrajectoryEditor, "FormGMapsTrajectoryEditor" },
                { form.menuItemEventsEditor, "FormEventsEditor" },
                { form.menuItemDataRecorder, "FormRecorder" },
                { form.menuItemECallTest, "ECallTestEditor" },
                { form.menuItemUnrTest, "ECallTestEditor" },
                { form.menuItemBrowser, "FormGsgBrowser" },
                { form.menuItemDeviceConsole, "FormConsole" },
                { form.menuItemDeviceFileManager, "FormFileManager" },
                { form.menuItemUploader, "FormUploader" },
                { form.menuItemRtcmTransmission, "FormRtcmTransmission" },
                { form.menuItemScenarioGenerator, "FormScenarioGenerator" },
                { form.menuItemRealtimeScenarioPlayer, "FormRsgPlayer" },
                { form.menuItemSpoofingTest, "SpoofingTestEditor" },
                { form.menuItemTrajectoryConverter, "GmUcConverter" },
                { form.menuItemAntennaPatternEditor, "AntennaPatternEditor" },
            };
            foreach (var launcher in launchers)
            {
                var before = OpenForms();
                launcher.Key.PerformClick();
                Pump(() => OpenForms().Except(before).Any(f => f.GetType().Name == launcher.Value));
                var opened = OpenForms().Except(before).Where(f => f.GetType().Name == launcher.Value).ToList();
                Assert.True(opened.Count == 1, launcher.Key.Text + " opened no " + launcher.Value);
                Assert.True(opened[0].Visible, launcher.Value);
            }
            // The tool bar buttons are the same launchers: with a window open, a click shows the
            // preview of its windows.
            form.toolItemNewEvents.PerformClick();
            Pump(50);
        }

        private void FileActions(FormMainFrame form)
        {
            // Window > Close all, then File > Save As of a new RSG trajectory into the repository.
            form.menuItemCloseAll.PerformClick();
            Pump(() => form.MdiChildren.Length == 0);
            Assert.Empty(form.MdiChildren);
            // Save As is the one the File menu shows while the editor is active (after the
            // editors opened and closed above).
            form.menuItemRsgEditor.PerformClick();
            Pump(() => form.GetActiveEditor() != null);
            var saveAs = FileMenuItem(form, CommonTranslation.MenuItemSaveAs());
            Assert.True(saveAs.Enabled);
            string path = Path.Combine(AppSettings.Scenario.RepoPath.Value, "test.traj");
            nextFileName = path;
            saveAs.PerformClick();
            Assert.True(File.Exists(path), "Save As wrote no " + path);
            Assert.Equal(path, form.GetActiveEditor().GetPath());
            // A changed start position, then File > Save as shown writes it.
            ((RsgEditor)form.GetActiveEditor()).Model.StartPosition = new GisGeoPointConst(10, 20, 30);
            FileMenuItem(form, CommonTranslation.MenuItemSave()).PerformClick();
            var saved = new RsgModel();
            RsgFileReader.Read(path, saved);
            Assert.Equal(10, saved.StartPosition.Latitude, 6);

            // File > Recent reopens it, File > Open opens it through the open dialog.
            form.menuItemCloseAll.PerformClick();
            Pump(() => form.MdiChildren.Length == 0);
            var recent = form.menuItemRecent.DropDownItems.Cast<ToolStripItem>().First(i => i.Text.Contains("test.traj"));
            recent.PerformClick();
            Pump(() => form.GetActiveEditor() != null);
            Assert.Equal(path, form.GetActiveEditor().GetPath());
            nextFileName = path;
            form.menuItemOpen.PerformClick();
            Pump(20);
            Assert.Equal(path, form.GetActiveEditor().GetPath());
        }

        private void ToolsViewWindowHelpActions(FormMainFrame form)
        {
            foreach (var item in new[]
            {
                form.menuItemSettings, form.menuItemGnssCalculator, form.menuItemRinexEditor,
                form.menuItemTipsBox, form.menuItemLog, form.menuItemTileHorizontal, form.menuItemTileVertical,
                form.menuItemCascade, form.menuItemLangEnglish,
                form.menuItemShowHelp, form.menuItemAbout, form.menuItemRegister, form.menuItemSaveProblemReport,
                form.menuItemCloseAll
            })
            {
                item.PerformClick();
                Pump(20);
            }
            Assert.Equal(20000, AppSettings.Trajectory.MaxEpochs.Value);
            Assert.Contains(dialogs, d => d.StartsWith(nameof(FormAppSettings)));
            Assert.Empty(form.MdiChildren);
        }

        /// <summary>
        /// Settings: sets the trajectory epochs limit and presses OK. A file dialog with a file
        /// name to give: types it and accepts. Any other dialog is closed.
        /// </summary>
        private void AnswerDialogs()
        {
            foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired && f.Modal && f.Visible).ToList())
            {
                // Mono's message box draws its text; its field holds it.
                var text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog);
                dialogs.Add(dialog.GetType().Name + ": " + dialog.Text + (text == null ? "" : ": " + text));
                if (dialog is FormAppSettings)
                {
                    var grid = dialog.Controls.OfType<PropertyGrid>().Single();
                    var epochs = TypeDescriptor.GetProperties(grid.SelectedObject).Cast<PropertyDescriptor>()
                        .Single(p => p.DisplayName == StudioViewTranslation.SettingsMaxEpochs());
                    epochs.SetValue(grid.SelectedObject, 20000L);
                    ((Button)dialog.AcceptButton).PerformClick();
                }
                else if (nextFileName != null && dialog.AcceptButton != null && FileNameBox(dialog) != null)
                {
                    FileNameBox(dialog).Text = nextFileName;
                    nextFileName = null;
                    // Posted, so this tick ends and the next one can answer a box the dialog opens.
                    var accept = (Button)dialog.AcceptButton;
                    dialog.BeginInvoke((Action)accept.PerformClick);
                }
                else
                {
                    dialog.Close();
                }
            }
        }

        /// <summary>
        /// The item with this text that the main frame's File menu holds.
        /// </summary>
        private static ToolStripItem FileMenuItem(FormMainFrame form, string text)
        {
            return form.menuItemFile.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == text);
        }

        /// <summary>
        /// The file name box of a file dialog (Mono's own dialog form).
        /// </summary>
        private static ComboBox FileNameBox(Form dialog)
        {
            return Controls(dialog).OfType<ComboBox>()
                .FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList);
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        private static List<Form> OpenForms()
        {
            return Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList();
        }

        private static void Pump(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++)
                Pump(1);
            Pump(5);
        }

        private static void Pump(int times)
        {
            for (int i = 0; i < times; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
