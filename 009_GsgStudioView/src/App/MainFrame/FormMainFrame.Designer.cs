using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppControls.MenuEx;
using TalriTiaAppUtilities.Translation;
using WelleVia.Remote.Device.Files;
using WelleVia.Remote.ECall;
using WelleVia.Utils.Settings;
using GsgStudioView.Properties;
using GsgUi.Common;
using GsgUi.Editors;
using GsgUi.Editors.AntennaEditor;
using GsgUi.Editors.EventEditor;
using GsgUi.Editors.ScenarioEditor;
using GsgUi.Editors.Trajectory.GoogleMaps;
using GsgUi.Editors.Trajectory.Rsg;
using GsgUi.Remote.Connections;
using GsgUi.Remote.DevConsole;
using GsgUi.Remote.ECall;
using GsgUi.Remote.FileManagement;
using GsgUi.Remote.Recorder;
using GsgUi.Remote.RsgPlayer;
using GsgUi.Remote.Spoofing;
using GsgUi.Remote.Transmission;
using GsgUi.Remote.Uploader;
using GsgUi.ScenarioGenerator;
using GsgUi.Utils;

namespace GsgStudioView.App.MainFrame
{
    /// <summary>
    ///     Main application frame.
    /// </summary>
    internal class FormMainFrame : FormMainFrameBase
    {
        /// <summary>
        /// Manager for file menu.
        /// </summary>
        private readonly MainFrameFile _menuFiles;

        /// <summary>
        /// Manager for help menu.
        /// </summary>
        private readonly MainFrameHelp _menuHelp;

        /// <summary>
        /// Manager for tools menu.
        /// </summary>
        private readonly MainFrameTools _menuTools;

        /// <summary>
        /// Manager for view menu.
        /// </summary>
        private readonly MainFrameView _menuView;

        /// <summary>
        /// Manager for window menu.
        /// </summary>
        private readonly MainFrameWindow _menuWindow;

        /// <summary>
        /// Manager for toolbar.
        /// </summary>
        private readonly MainFrameToolbar _toolbar;

        private IContainer components;

        #region Interface

        /// <summary>Constructor.</summary>
        public FormMainFrame()
        {
            InitializeComponent();
            SetRecentFiles(new MenuRecentFiles(menuItemRecent, 16));
            Initialize();

            _menuFiles = new MainFrameFile(this);
            _menuHelp = new MainFrameHelp(this);
            _menuTools = new MainFrameTools(this);
            _menuView = new MainFrameView(this);
            _menuWindow = new MainFrameWindow(this);
            _toolbar = new MainFrameToolbar(this);
            // Make visible GNSS Calculator
            menuItemGnssCalculator.Visible = ProgramArguments.Instance.ExperimentalFeaturesEnabled;

            RegisterLauncher(LauncherRegistration.Id.ScenarioEditor, () => new FormScenarioEditor(),
                menuItemScenarioEditor,
                toolItemNewScen, new List<string> { "*.scen" }, false);
            RegisterLauncher(LauncherRegistration.Id.RsgEditor, () => new RsgEditor(),
                menuItemRsgEditor,
                toolItemNewRsgTrajectory, SupportedFileTypes.RsgTrajectoriesDataMasks, false);
            RegisterLauncher(LauncherRegistration.Id.TrajectoryEditor, () => new FormGMapsTrajectoryEditor(),
                menuItemTrajectoryEditor,
                toolItemNewTraj, SupportedFileTypes.PointTrajectoriesDataMasks, false);
            RegisterLauncher(LauncherRegistration.Id.EventsEditor, () => new FormEventsEditor(), menuItemEventsEditor,
                toolItemNewEvents, new List<string> { "*.even" }, false);
            RegisterLauncher(LauncherRegistration.Id.DataRecorder, () => new FormRecorder(), menuItemDataRecorder,
                toolItemDataRecorder);
            RegisterLauncher(LauncherRegistration.Id.ECallTool,
                () => new ECallTestEditor(ECallStandard.ECall), menuItemECallTest, toolItemECall);
            RegisterLauncher(LauncherRegistration.Id.UnrTool,
                () => new ECallTestEditor(ECallStandard.UNR114), menuItemUnrTest, toolItemUnr);
            RegisterLauncher(LauncherRegistration.Id.WebBrowser, () => new FormGsgBrowser(), menuItemBrowser,
                toolItemGsgBrowser);
            RegisterLauncher(LauncherRegistration.Id.Console, () => new FormConsole(), menuItemDeviceConsole,
                toolItemConsole);
            RegisterLauncher(LauncherRegistration.Id.FileManager, () => new FormFileManager(),
                menuItemDeviceFileManager, toolItemFileManager);
            RegisterLauncher(LauncherRegistration.Id.Uploader, () => new FormUploader(""), menuItemUploader,
                toolItemUploader);
            RegisterLauncher(LauncherRegistration.Id.Rtcm, () => new FormRtcmTransmission(),
                menuItemRtcmTransmission,
                toolRtcmTransmission, nonMdi: true);
            RegisterLauncher(LauncherRegistration.Id.ScenarioGenerator, () => new FormScenarioGenerator(),
                menuItemScenarioGenerator,
                toolScenarioGenerator, nonMdi: true);
            RegisterLauncher(LauncherRegistration.Id.RsgPlayer, () => new FormRsgPlayer(),
                menuItemRealtimeScenarioPlayer,
                toolItemRsgPlayer);
            RegisterLauncher(LauncherRegistration.Id.SpoofingTestTool, () => new SpoofingTestEditor(), menuItemSpoofingTest,
                toolItemSpoofingTest);
            RegisterLauncher(LauncherRegistration.Id.TrajectoryConverter, () => new GmUcConverter(),
                menuItemTrajectoryConverter,
                toolTrajectoryConverter, nonMdi: true);
            RegisterLauncher(LauncherRegistration.Id.AntennaPatternEditor, () => new AntennaPatternEditor(),
                menuItemAntennaPatternEditor, toolAntennaPatternEditor, new List<string> { "*.ant" });
        }

        #endregion

        #region Menu callbacks

        /// <summary>Callback to handle exit.</summary>
        private void OnExit(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        private void RegisterLauncher(LauncherRegistration.Id id,
                                      Func<FormBase> createFormFunctor,
                                      ToolStripMenuItem menuItem,
                                      ToolStripButton toolbarButton = null,
                                      IList<string> fileMasks = null,
                                      bool nonMdi = false)
        {
            var launcher = new FormLauncher(CreateDeafultFormOpenFunctor(createFormFunctor, nonMdi),
                menuItem,
                toolbarButton);
            GsgUiServices.RegisterLauncher(new LauncherRegistration {
                                                LauncherId = id,
                                                Launcher = launcher,
                                                FileMasks = fileMasks
                                            });
        }

        private Func<string, FormBase> CreateDeafultFormOpenFunctor(Func<FormBase> createFunctor,
                                                                    bool nonMdi = false)
        {
            return path => {
                //Create form
                var form = createFunctor.Invoke();
                //Open document in file
                bool acceptOpen = true;
                if (!string.IsNullOrEmpty(path))
                {
                    if (form is FormEditorBase baseForm)
                        acceptOpen &= baseForm.Open(path);
                    else if (form is FormScenarioGenerator scenarioGenerator)
                        scenarioGenerator.SetInputFile(path);
                    else if (form is FormUploader uploader)
                        uploader.SourceFileName = path;
                }
                //Show in MDI container
                if (acceptOpen)
                    ShowChildForm(form, nonMdi);

                return form;
            };
        }

        private void ShowChildForm(Form form, bool nonMdi)
        {
            if (nonMdi) {
                // Owned by no form: under Mono, a form whose owner is taken back after Show
                // moves into a hidden window.
                form.Show();
            }
            else
                ShowMdiChild(form, FormWindowState.Maximized);
        }

        #region Menu handlers

        /// <summary>Update menu items of form.</summary>
        protected override void UpdateMenuItemsEnableState()
        {
            _menuFiles.UpdateMenuItems();
        }

        /// <summary>Callback to merge toolbars and update items when an MDI child is activated.</summary>
        private void OnChildActivate(object sender, EventArgs e)
        {
            _toolbar.MergeToolbars();
            UpdateMenuItemsEnableState();
            _toolbar.UpdateItemsEnableState();
        }

        /// <summary>Callback to check product registration</summary>
        private void OnFormShown(object sender, EventArgs e)
        {
            switch (StartupChecker.CheckRegistration()) {
                case StartupChecker.CheckResult.Ok:
                    _menuView.ShowTipsBox(forced: false);
                    break;
                case StartupChecker.CheckResult.Restart:
                    Application.Restart();
                    break;
                default:
                    Close();
                    break;
            }
        }


        /// <summary>Callback to open.</summary>
        private void OnOpen(object sender, EventArgs e)
        {
            _menuFiles.OnOpen();
        }

        /// <summary>Callback to save.</summary>
        private void OnSave(object sender, EventArgs e)
        {
            _menuFiles.OnSave();
        }

        /// <summary>Callback to save as.</summary>
        private void OnSaveAs(object sender, EventArgs e)
        {
            _menuFiles.OnSaveAs();
        }

        /// <summary>Callback to show RinxEditor.</summary>
        private void OnToolsRinexEditor(object sender, EventArgs e)
        {
            _menuTools.OnRinexEditor();
        }

        /// <summary>Callback to show settings.</summary>
        private void OnToolsSettings(object sender, EventArgs e)
        {
            _menuTools.OnSettings();
        }

        /// <summary>Callback to show calculator.</summary>
        private void OnToolsCalculator(object sender, EventArgs e)
        {
            _menuTools.OnCalculator();
        }

        /// <summary>Callback to show application level tips.</summary>
        private void OnViewShowAppTips(object sender, EventArgs e)
        {
            foreach (var child in MdiChildren)
            {
                if (child is FormAppTipsBox)
                {
                    child.Activate();
                    return;
                }
            }
            _menuView.ShowTipsBox(true);
        }

        /// <summary>Callback to tile horizontally.</summary>
        private void OnViewTileHorizontal(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        /// <summary>Callback to tile vertically.</summary>
        private void OnViewTileVertical(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        /// <summary>Callback to cascade.</summary>
        private void OnViewCascade(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        /// <summary>Callback to show log.</summary>
        private void OnViewShowLog(object sender, EventArgs e)
        {
            _menuView.OnShowLog();
        }

        /// <summary>Callback to change language to ru.</summary>
        private void OnViewLangToRu(object sender, EventArgs e)
        {
            _menuView.ChangeLanguageTo(SupportedLanguages.Russian.Name);
        }

        /// <summary>Callback to change language to en.</summary>
        private void OnViewLangToEn(object sender, EventArgs e)
        {
            _menuView.ChangeLanguageTo(SupportedLanguages.English.Name);
        }

        /// <summary>Callback to change language to fr.</summary>
        private void OnViewLangToFr(object sender, EventArgs e)
        {
            _menuView.ChangeLanguageTo(SupportedLanguages.French.Name);
        }

        /// <summary>Callback to close all.</summary>
        private void OnWindowCloseAll(object sender, EventArgs e)
        {
            _menuWindow.OnCloseAll();
        }

        /// <summary>Callback to show user manual.</summary>
        private void OnHelpUserManual(object sender, EventArgs e)
        {
            _menuHelp.OnHelpUserManual();
        }

        /// <summary>Callback to show protocol reference.</summary>
        private void OnHelpProtocolRef(object sender, EventArgs e)
        {
            _menuHelp.OnHelpProtocolRef();
        }

        /// <summary>Callback to show about form.</summary>
        private void OnHelpAbout(object sender, EventArgs e)
        {
            _menuHelp.OnAbout();
        }

        /// <summary>Callback to show registration Form.</summary>
        private void OnHelpRegister(object sender, EventArgs e)
        {
            _menuHelp.OnRegister();
        }

        /// <summary>Callback to show help.</summary>
        private void OnHelpShowHelp(object sender, EventArgs e)
        {
            _menuHelp.OnHelpShowHelp();
        }

        /// <summary>Callback to save problem report.</summary>
        private void OnHelpSaveProblemReport(object sender, EventArgs e)
        {
            _menuHelp.OnHelpSaveProblemReport();
        }

        #endregion

        #region Designer code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        // ReSharper disable once FunctionComplexityOverflow
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMainFrame));
            this.appMenu = new MenuStrip();
            this.menuItemFile = new ToolStripMenuItem();
            this.menuItemOpen = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.menuItemSave = new ToolStripMenuItem();
            this.menuItemSaveAs = new ToolStripMenuItem();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.menuItemRecent = new ToolStripMenuItem();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.menuItemExit = new ToolStripMenuItem();
            this.menuItemTools = new ToolStripMenuItem();
            this.menuItemScenarioEditor = new ToolStripMenuItem();
            this.menuItemRsgEditor = new ToolStripMenuItem();
            this.menuItemTrajectoryEditor = new ToolStripMenuItem();
            this.menuItemEventsEditor = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.menuItemRtcmTransmission = new ToolStripMenuItem();
            this.menuItemDataRecorder = new ToolStripMenuItem();
            this.menuItemRealtimeScenarioPlayer = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.menuItemBrowser = new ToolStripMenuItem();
            this.menuItemDeviceConsole = new ToolStripMenuItem();
            this.menuItemDeviceFileManager = new ToolStripMenuItem();
            this.menuItemUploader = new ToolStripMenuItem();
            this.menuItemScenarioGenerator = new ToolStripMenuItem();
            this.menuItemTrajectoryConverter = new ToolStripMenuItem();
            this.menuItemRinexEditor = new ToolStripMenuItem();
            this.menuItemAntennaPatternEditor = new ToolStripMenuItem();
            this.menuItemSpoofingTest = new ToolStripMenuItem();
            this.emergencyCallSystemsToolStripMenuItem = new ToolStripMenuItem();
            this.menuItemECallTest = new ToolStripMenuItem();
            this.menuItemUnrTest = new ToolStripMenuItem();
            this.menuItemGnssCalculator = new ToolStripMenuItem();
            this.toolStripSeparator12 = new ToolStripSeparator();
            this.menuItemSettings = new ToolStripMenuItem();
            this.menuItemView = new ToolStripMenuItem();
            this.menuItemTipsBox = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.menuItemTileHorizontal = new ToolStripMenuItem();
            this.menuItemTileVertical = new ToolStripMenuItem();
            this.menuItemCascade = new ToolStripMenuItem();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.menuItemLanguage = new ToolStripMenuItem();
            this.menuItemLangRussian = new ToolStripMenuItem();
            this.menuItemLangEnglish = new ToolStripMenuItem();
            this.frenchToolStripMenuItem = new ToolStripMenuItem();
            this.menuItemLog = new ToolStripMenuItem();
            this.menuItemWindow = new ToolStripMenuItem();
            this.menuItemCloseAll = new ToolStripMenuItem();
            this.menuItemHelp = new ToolStripMenuItem();
            this.menuItemShowHelp = new ToolStripMenuItem();
            this.toolStripSeparator11 = new ToolStripSeparator();
            this.menuItemUserManual = new ToolStripMenuItem();
            this.menuItemProtocolRef = new ToolStripMenuItem();
            this.toolStripSeparator14 = new ToolStripSeparator();
            this.menuItemSaveProblemReport = new ToolStripMenuItem();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.menuItemRegister = new ToolStripMenuItem();
            this.menuItemAbout = new ToolStripMenuItem();
            this.toolStrip = new ToolStrip();
            this.toolItemOpen = new ToolStripButton();
            this.toolItemSave = new ToolStripButton();
            this.toolStripSeparator = new ToolStripSeparator();
            this.toolItemNewScen = new ToolStripButton();
            this.toolItemNewRsgTrajectory = new ToolStripButton();
            this.toolItemNewTraj = new ToolStripButton();
            this.toolItemNewEvents = new ToolStripButton();
            this.toolStripSeparator13 = new ToolStripSeparator();
            this.toolRtcmTransmission = new ToolStripButton();
            this.toolItemDataRecorder = new ToolStripButton();
            this.toolItemECall = new ToolStripButton();
            this.toolItemUnr = new ToolStripButton();
            this.toolItemRsgPlayer = new ToolStripButton();
            this.toolItemSpoofingTest = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolItemGsgBrowser = new ToolStripButton();
            this.toolItemConsole = new ToolStripButton();
            this.toolItemFileManager = new ToolStripButton();
            this.toolItemUploader = new ToolStripButton();
            this.toolScenarioGenerator = new ToolStripButton();
            this.toolTrajectoryConverter = new ToolStripButton();
            this.toolRinexEditor = new ToolStripButton();
            this.toolAntennaPatternEditor = new ToolStripButton();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.toolItemHelp = new ToolStripButton();
            this.splitter1 = new Splitter();
            this.tips = new GlobalToolTipRichTextBox();
            this.appMenu.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // appMenu
            // 
            this.appMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.appMenu.Items.AddRange(new ToolStripItem[] {
            this.menuItemFile,
            this.menuItemTools,
            this.menuItemView,
            this.menuItemWindow,
            this.menuItemHelp});
            this.appMenu.Location = new System.Drawing.Point(0, 0);
            this.appMenu.MdiWindowListItem = this.menuItemWindow;
            this.appMenu.Name = "appMenu";
            this.appMenu.Size = new System.Drawing.Size(734, 24);
            this.appMenu.TabIndex = 1;
            this.appMenu.Text = "AppMenu";
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuItemOpen,
            this.toolStripSeparator1,
            this.menuItemSave,
            this.menuItemSaveAs,
            this.toolStripSeparator8,
            this.menuItemRecent,
            this.toolStripSeparator10,
            this.menuItemExit});
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemFile.Size = new System.Drawing.Size(37, 20);
            this.menuItemFile.Text = "File";
            // 
            // menuItemOpen
            // 
            this.menuItemOpen.Name = "menuItemOpen";
            this.menuItemOpen.ShortcutKeys = ((Keys)((Keys.Control | Keys.O)));
            this.menuItemOpen.Size = new System.Drawing.Size(146, 22);
            this.menuItemOpen.Text = "Open";
            this.menuItemOpen.Click += new EventHandler(this.OnOpen);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(143, 6);
            // 
            // menuItemSave
            // 
            this.menuItemSave.Enabled = false;
            this.menuItemSave.Name = "menuItemSave";
            this.menuItemSave.ShortcutKeys = ((Keys)((Keys.Control | Keys.S)));
            this.menuItemSave.Size = new System.Drawing.Size(146, 22);
            this.menuItemSave.Text = "Save";
            this.menuItemSave.Click += new EventHandler(this.OnSave);
            // 
            // menuItemSaveAs
            // 
            this.menuItemSaveAs.Enabled = false;
            this.menuItemSaveAs.Name = "menuItemSaveAs";
            this.menuItemSaveAs.Size = new System.Drawing.Size(146, 22);
            this.menuItemSaveAs.Text = "Save As";
            this.menuItemSaveAs.Click += new EventHandler(this.OnSaveAs);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(143, 6);
            // 
            // menuItemRecent
            // 
            this.menuItemRecent.Name = "menuItemRecent";
            this.menuItemRecent.Size = new System.Drawing.Size(146, 22);
            this.menuItemRecent.Text = "recent files";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(143, 6);
            // 
            // menuItemExit
            // 
            this.menuItemExit.Name = "menuItemExit";
            this.menuItemExit.Size = new System.Drawing.Size(146, 22);
            this.menuItemExit.Text = "Exit";
            this.menuItemExit.Click += new EventHandler(this.OnExit);
            // 
            // menuItemTools
            // 
            this.menuItemTools.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuItemScenarioEditor,
            this.menuItemRsgEditor,
            this.menuItemTrajectoryEditor,
            this.menuItemEventsEditor,
            this.toolStripSeparator3,
            this.menuItemRtcmTransmission,
            this.menuItemDataRecorder,
            this.menuItemRealtimeScenarioPlayer,
            this.toolStripSeparator5,
            this.menuItemBrowser,
            this.menuItemDeviceConsole,
            this.menuItemDeviceFileManager,
            this.menuItemUploader,
            this.menuItemScenarioGenerator,
            this.menuItemTrajectoryConverter,
            this.menuItemRinexEditor,
            this.menuItemAntennaPatternEditor,
            this.menuItemSpoofingTest,
            this.emergencyCallSystemsToolStripMenuItem,
            this.menuItemGnssCalculator,
            this.toolStripSeparator12,
            this.menuItemSettings});
            this.menuItemTools.Name = "menuItemTools";
            this.menuItemTools.Size = new System.Drawing.Size(47, 20);
            this.menuItemTools.Text = "Tools";
            // 
            // menuItemScenarioEditor
            // 
            this.menuItemScenarioEditor.Image = ((Image)(Resources.icoScenarioEditor16x16));
            this.menuItemScenarioEditor.Name = "menuItemScenarioEditor";
            this.menuItemScenarioEditor.Size = new System.Drawing.Size(249, 22);
            this.menuItemScenarioEditor.Text = "Scenario Editor";
            // 
            // menuItemRsgEditor
            // 
            this.menuItemRsgEditor.Image = ((Image)(Resources.icoRealtimeScenarioEditor16x16));
            this.menuItemRsgEditor.Name = "menuItemRsgEditor";
            this.menuItemRsgEditor.Size = new System.Drawing.Size(249, 22);
            this.menuItemRsgEditor.Text = "Realtime Scenario Editor";
            // 
            // menuItemTrajectoryEditor
            // 
            this.menuItemTrajectoryEditor.Image = ((Image)(Resources.icoTrajectoryEditor16x16));
            this.menuItemTrajectoryEditor.Name = "menuItemTrajectoryEditor";
            this.menuItemTrajectoryEditor.Size = new System.Drawing.Size(249, 22);
            this.menuItemTrajectoryEditor.Text = "Trajectory Editor";
            // 
            // menuItemEventsEditor
            // 
            this.menuItemEventsEditor.Image = ((Image)(Resources.icoEventsEditor16x16));
            this.menuItemEventsEditor.Name = "menuItemEventsEditor";
            this.menuItemEventsEditor.Size = new System.Drawing.Size(249, 22);
            this.menuItemEventsEditor.Text = "Events Editor";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(246, 6);
            // 
            // menuItemRtcmTransmission
            // 
            this.menuItemRtcmTransmission.Image = ((Image)(Resources.icoRTCMTransmittion16x16));
            this.menuItemRtcmTransmission.Name = "menuItemRtcmTransmission";
            this.menuItemRtcmTransmission.Size = new System.Drawing.Size(249, 22);
            this.menuItemRtcmTransmission.Text = "RTCM Transmission";
            // 
            // menuItemDataRecorder
            // 
            this.menuItemDataRecorder.Image = ((Image)(Resources.icoDataRecorder16x16));
            this.menuItemDataRecorder.Name = "menuItemDataRecorder";
            this.menuItemDataRecorder.Size = new System.Drawing.Size(249, 22);
            this.menuItemDataRecorder.Text = "Data recorder";
            // 
            // menuItemRealtimeScenarioPlayer
            // 
            this.menuItemRealtimeScenarioPlayer.Image = ((Image)(Resources.icoStart));
            this.menuItemRealtimeScenarioPlayer.Name = "menuItemRealtimeScenarioPlayer";
            this.menuItemRealtimeScenarioPlayer.Size = new System.Drawing.Size(249, 22);
            this.menuItemRealtimeScenarioPlayer.Text = "Realtime Scenario Player";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(246, 6);
            // 
            // menuItemBrowser
            // 
            this.menuItemBrowser.Image = ((Image)(Resources.icoWebInterface16x16));
            this.menuItemBrowser.Name = "menuItemBrowser";
            this.menuItemBrowser.Size = new System.Drawing.Size(249, 22);
            this.menuItemBrowser.Text = "Browser";
            // 
            // menuItemDeviceConsole
            // 
            this.menuItemDeviceConsole.Image = ((Image)(Resources.icoConsole16x16));
            this.menuItemDeviceConsole.Name = "menuItemDeviceConsole";
            this.menuItemDeviceConsole.Size = new System.Drawing.Size(249, 22);
            this.menuItemDeviceConsole.Text = "Device Console";
            // 
            // menuItemDeviceFileManager
            // 
            this.menuItemDeviceFileManager.Image = ((Image)(Resources.icoFileManager16x16));
            this.menuItemDeviceFileManager.Name = "menuItemDeviceFileManager";
            this.menuItemDeviceFileManager.Size = new System.Drawing.Size(249, 22);
            this.menuItemDeviceFileManager.Text = "Device File Manager";
            // 
            // menuItemUploader
            // 
            this.menuItemUploader.Image = ((Image)(Resources.icoUploader16x16));
            this.menuItemUploader.Name = "menuItemUploader";
            this.menuItemUploader.Size = new System.Drawing.Size(249, 22);
            this.menuItemUploader.Text = "Uploader";
            // 
            // menuItemScenarioGenerator
            // 
            this.menuItemScenarioGenerator.Image = ((Image)(Resources.icoScenarioGenerator16x16));
            this.menuItemScenarioGenerator.Name = "menuItemScenarioGenerator";
            this.menuItemScenarioGenerator.Size = new System.Drawing.Size(249, 22);
            this.menuItemScenarioGenerator.Text = "Scenario generator";
            // 
            // menuItemTrajectoryConverter
            // 
            this.menuItemTrajectoryConverter.Image = ((Image)(Resources.icoTrajectoryConverter16x16));
            this.menuItemTrajectoryConverter.Name = "menuItemTrajectoryConverter";
            this.menuItemTrajectoryConverter.Size = new System.Drawing.Size(249, 22);
            this.menuItemTrajectoryConverter.Text = "Trajectory converter";
            // 
            // menuItemRinexEditor
            // 
            this.menuItemRinexEditor.Image = ((Image)(Resources.icoRinexEditorSats));
            this.menuItemRinexEditor.Name = "menuItemRinexEditor";
            this.menuItemRinexEditor.Size = new System.Drawing.Size(249, 22);
            this.menuItemRinexEditor.Text = "Rinex editor";
            this.menuItemRinexEditor.Click += new EventHandler(this.OnToolsRinexEditor);
            // 
            // menuItemAntennaPatternEditor
            // 
            this.menuItemAntennaPatternEditor.Image = ((Image)(Resources.icoAntennaEditor_32_hot));
            this.menuItemAntennaPatternEditor.Name = "menuItemAntennaPatternEditor";
            this.menuItemAntennaPatternEditor.Size = new System.Drawing.Size(249, 22);
            this.menuItemAntennaPatternEditor.Text = "Antenna pattern editor";
            // 
            // menuItemSpoofingTest
            // 
            this.menuItemSpoofingTest.Image = ((Image)(Resources.icoSpoofing_24));
            this.menuItemSpoofingTest.Name = "menuItemSpoofingTest";
            this.menuItemSpoofingTest.Size = new System.Drawing.Size(249, 22);
            this.menuItemSpoofingTest.Text = "Spoofing test";
            // 
            // emergencyCallSystemsToolStripMenuItem
            // 
            this.emergencyCallSystemsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuItemECallTest,
            this.menuItemUnrTest});
            this.emergencyCallSystemsToolStripMenuItem.Name = "emergencyCallSystemsToolStripMenuItem";
            this.emergencyCallSystemsToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.emergencyCallSystemsToolStripMenuItem.Text = "accident emergency call systems";
            // 
            // menuItemECallTest
            // 
            this.menuItemECallTest.Image = ((Image)(Resources.eCall32));
            this.menuItemECallTest.Name = "menuItemECallTest";
            this.menuItemECallTest.Size = new System.Drawing.Size(217, 22);
            this.menuItemECallTest.Text = "ecall compliance testing";
            // 
            // menuItemUnrTest
            // 
            this.menuItemUnrTest.Image = ((Image)(Resources.icoUNR144_24));
            this.menuItemUnrTest.Name = "menuItemUnrTest";
            this.menuItemUnrTest.Size = new System.Drawing.Size(217, 22);
            this.menuItemUnrTest.Text = "un r144 compliance testing";
            // 
            // menuItemGnssCalculator
            // 
            this.menuItemGnssCalculator.Name = "menuItemGnssCalculator";
            this.menuItemGnssCalculator.Size = new System.Drawing.Size(249, 22);
            this.menuItemGnssCalculator.Text = "GNSS Calculator";
            this.menuItemGnssCalculator.Click += new EventHandler(this.OnToolsCalculator);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(246, 6);
            // 
            // menuItemSettings
            // 
            this.menuItemSettings.Image = ((Image)(Resources.icoAppSettings));
            this.menuItemSettings.Name = "menuItemSettings";
            this.menuItemSettings.Size = new System.Drawing.Size(249, 22);
            this.menuItemSettings.Text = "Settings...";
            this.menuItemSettings.Click += new EventHandler(this.OnToolsSettings);
            // 
            // menuItemView
            // 
            this.menuItemView.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuItemTipsBox,
            this.toolStripSeparator2,
            this.menuItemTileHorizontal,
            this.menuItemTileVertical,
            this.menuItemCascade,
            this.toolStripSeparator6,
            this.menuItemLanguage,
            this.menuItemLog});
            this.menuItemView.Name = "menuItemView";
            this.menuItemView.Size = new System.Drawing.Size(44, 20);
            this.menuItemView.Text = "View";
            // 
            // menuItemTipsBox
            // 
            this.menuItemTipsBox.Name = "menuItemTipsBox";
            this.menuItemTipsBox.Size = new System.Drawing.Size(168, 22);
            this.menuItemTipsBox.Text = "tips box";
            this.menuItemTipsBox.Click += new EventHandler(this.OnViewShowAppTips);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(165, 6);
            // 
            // menuItemTileHorizontal
            // 
            this.menuItemTileHorizontal.Name = "menuItemTileHorizontal";
            this.menuItemTileHorizontal.Size = new System.Drawing.Size(168, 22);
            this.menuItemTileHorizontal.Text = "tile horizontal";
            this.menuItemTileHorizontal.Click += new EventHandler(this.OnViewTileHorizontal);
            // 
            // menuItemTileVertical
            // 
            this.menuItemTileVertical.Name = "menuItemTileVertical";
            this.menuItemTileVertical.Size = new System.Drawing.Size(168, 22);
            this.menuItemTileVertical.Text = "tile vertical";
            this.menuItemTileVertical.Click += new EventHandler(this.OnViewTileVertical);
            // 
            // menuItemCascade
            // 
            this.menuItemCascade.Name = "menuItemCascade";
            this.menuItemCascade.Size = new System.Drawing.Size(168, 22);
            this.menuItemCascade.Text = "cascade";
            this.menuItemCascade.Click += new EventHandler(this.OnViewCascade);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(165, 6);
            // 
            // menuItemLanguage
            // 
            this.menuItemLanguage.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuItemLangRussian,
            this.menuItemLangEnglish,
            this.frenchToolStripMenuItem});
            this.menuItemLanguage.Name = "menuItemLanguage";
            this.menuItemLanguage.Size = new System.Drawing.Size(168, 22);
            this.menuItemLanguage.Text = "change Language";
            // 
            // menuItemLangRussian
            // 
            this.menuItemLangRussian.Image = ((Image)(Resources.icoFlagRu));
            this.menuItemLangRussian.Name = "menuItemLangRussian";
            this.menuItemLangRussian.Size = new System.Drawing.Size(119, 22);
            this.menuItemLangRussian.Text = "Русский";
            this.menuItemLangRussian.Click += new EventHandler(this.OnViewLangToRu);
            // 
            // menuItemLangEnglish
            // 
            this.menuItemLangEnglish.Image = ((Image)(Resources.icoFlagEn));
            this.menuItemLangEnglish.Name = "menuItemLangEnglish";
            this.menuItemLangEnglish.Size = new System.Drawing.Size(119, 22);
            this.menuItemLangEnglish.Text = "English";
            this.menuItemLangEnglish.Click += new EventHandler(this.OnViewLangToEn);
            // 
            // frenchToolStripMenuItem
            // 
            this.frenchToolStripMenuItem.Image = ((Image)(Resources.icoFlagFr));
            this.frenchToolStripMenuItem.Name = "frenchToolStripMenuItem";
            this.frenchToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.frenchToolStripMenuItem.Text = "French";
            this.frenchToolStripMenuItem.Click += new EventHandler(this.OnViewLangToFr);
            // 
            // menuItemLog
            // 
            this.menuItemLog.Image = ((Image)(Resources.icoLog));
            this.menuItemLog.Name = "menuItemLog";
            this.menuItemLog.Size = new System.Drawing.Size(168, 22);
            this.menuItemLog.Text = "log";
            this.menuItemLog.Click += new EventHandler(this.OnViewShowLog);
            // 
            // menuItemWindow
            // 
            this.menuItemWindow.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuItemCloseAll});
            this.menuItemWindow.Name = "menuItemWindow";
            this.menuItemWindow.Size = new System.Drawing.Size(63, 20);
            this.menuItemWindow.Text = "Window";
            // 
            // menuItemCloseAll
            // 
            this.menuItemCloseAll.Name = "menuItemCloseAll";
            this.menuItemCloseAll.Size = new System.Drawing.Size(120, 22);
            this.menuItemCloseAll.Text = "Close All";
            this.menuItemCloseAll.Click += new EventHandler(this.OnWindowCloseAll);
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuItemShowHelp,
            this.toolStripSeparator11,
            this.menuItemUserManual,
            this.menuItemProtocolRef,
            this.toolStripSeparator14,
            this.menuItemSaveProblemReport,
            this.toolStripSeparator9,
            this.menuItemRegister,
            this.menuItemAbout});
            this.menuItemHelp.Name = "menuItemHelp";
            this.menuItemHelp.Size = new System.Drawing.Size(44, 20);
            this.menuItemHelp.Text = "Help";
            // 
            // menuItemShowHelp
            // 
            this.menuItemShowHelp.Name = "menuItemShowHelp";
            this.menuItemShowHelp.Size = new System.Drawing.Size(190, 22);
            this.menuItemShowHelp.Text = "Help...";
            this.menuItemShowHelp.Click += new EventHandler(this.OnHelpShowHelp);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(187, 6);
            // 
            // menuItemUserManual
            // 
            this.menuItemUserManual.Name = "menuItemUserManual";
            this.menuItemUserManual.Size = new System.Drawing.Size(190, 22);
            this.menuItemUserManual.Text = "UserManual";
            this.menuItemUserManual.Click += new EventHandler(this.OnHelpUserManual);
            // 
            // menuItemProtocolRef
            // 
            this.menuItemProtocolRef.Name = "menuItemProtocolRef";
            this.menuItemProtocolRef.Size = new System.Drawing.Size(190, 22);
            this.menuItemProtocolRef.Text = "ProtocolReference ";
            this.menuItemProtocolRef.Click += new EventHandler(this.OnHelpProtocolRef);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(187, 6);
            // 
            // menuItemSaveProblemReport
            // 
            this.menuItemSaveProblemReport.Name = "menuItemSaveProblemReport";
            this.menuItemSaveProblemReport.Size = new System.Drawing.Size(190, 22);
            this.menuItemSaveProblemReport.Text = "Save problem report...";
            this.menuItemSaveProblemReport.Click += new EventHandler(this.OnHelpSaveProblemReport);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(187, 6);
            // 
            // menuItemRegister
            // 
            this.menuItemRegister.Name = "menuItemRegister";
            this.menuItemRegister.Size = new System.Drawing.Size(190, 22);
            this.menuItemRegister.Text = "Register...";
            this.menuItemRegister.Click += new EventHandler(this.OnHelpRegister);
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Name = "menuItemAbout";
            this.menuItemAbout.Size = new System.Drawing.Size(190, 22);
            this.menuItemAbout.Text = "About...";
            this.menuItemAbout.Click += new EventHandler(this.OnHelpAbout);
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.ImageScalingSize = new Size(32, 32);
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
            this.toolItemOpen,
            this.toolItemSave,
            this.toolStripSeparator,
            this.toolItemNewScen,
            this.toolItemNewRsgTrajectory,
            this.toolItemNewTraj,
            this.toolItemNewEvents,
            this.toolStripSeparator13,
            this.toolRtcmTransmission,
            this.toolItemDataRecorder,
            this.toolItemECall,
            this.toolItemUnr,
            this.toolItemRsgPlayer,
            this.toolItemSpoofingTest,
            this.toolStripSeparator4,
            this.toolItemGsgBrowser,
            this.toolItemConsole,
            this.toolItemFileManager,
            this.toolItemUploader,
            this.toolScenarioGenerator,
            this.toolTrajectoryConverter,
            this.toolRinexEditor,
            this.toolAntennaPatternEditor,
            this.toolStripSeparator7,
            this.toolItemHelp});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new Padding(5, 0, 0, 0);
            this.toolStrip.Size = new System.Drawing.Size(734, 39);
            this.toolStrip.TabIndex = 3;
            this.toolStrip.Text = "ToolStrip";
            // 
            // toolItemOpen
            // 
            this.toolItemOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolItemOpen.Image = ((Image)(Resources.icoOpen32x32));
            this.toolItemOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolItemOpen.Name = "toolItemOpen";
            this.toolItemOpen.Size = new System.Drawing.Size(36, 36);
            this.toolItemOpen.Text = "Open";
            this.toolItemOpen.Click += new EventHandler(this.OnOpen);
            // 
            // toolItemSave
            // 
            this.toolItemSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolItemSave.Enabled = false;
            this.toolItemSave.Image = ((Image)(Resources.icoSave32x32));
            this.toolItemSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolItemSave.Name = "toolItemSave";
            this.toolItemSave.Size = new System.Drawing.Size(36, 36);
            this.toolItemSave.Text = "Save";
            this.toolItemSave.Click += new EventHandler(this.OnSave);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 39);
            // 
            // toolItemNewScen
            // 
            this.toolItemNewScen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolItemNewScen.Image = ((Image)(Resources.icoScenarioEditor32x32));
            this.toolItemNewScen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolItemNewScen.Name = "toolItemNewScen";
            this.toolItemNewScen.Size = new System.Drawing.Size(36, 36);
            this.toolItemNewScen.Text = "New Scenario";
            // 
            // toolItemNewRsgTrajectory
            // 
            this.toolItemNewRsgTrajectory.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolItemNewRsgTrajectory.Image = ((Image)(resources.GetObject("toolItemNewRsgTrajectory.Image")));
            this.toolItemNewRsgTrajectory.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolItemNewRsgTrajectory.Name = "toolItemNewRsgTrajectory";
            this.toolItemNewRsgTrajectory.Size = new System.Drawing.Size(36, 36);
            this.toolItemNewRsgTrajectory.Text = "New RSG trajectory";
            // 
            // toolItemNewTraj
            // 
            this.toolItemNewTraj.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolItemNewTraj.Image = ((Image)(Resources.icoTrajectoryEditor32x32));
            this.toolItemNewTraj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolItemNewTraj.Name = "toolItemNewTraj";
            this.toolItemNewTraj.Size = new System.Drawing.Size(36, 36);
            this.toolItemNewTraj.Text = "New Trajectory";
            // 
            // toolItemNewEvents
            // 
            this.toolItemNewEvents.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolItemNewEvents.Image = ((Image)(Resources.icoEventsEditor32x32));
            this.toolItemNewEvents.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolItemNewEvents.Name = "toolItemNewEvents";
            this.toolItemNewEvents.Size = new System.Drawing.Size(36, 36);
            this.toolItemNewEvents.Text = "New events";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 39);
            // 
            // toolRtcmTransmission
            // 
            this.toolRtcmTransmission.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolRtcmTransmission.Image = ((Image)(Resources.icoRTCMTransmission32x32));
            this.toolRtcmTransmission.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRtcmTransmission.Name = "toolRtcmTransmission";
            this.toolRtcmTransmission.Size = new System.Drawing.Size(36, 36);
            this.toolRtcmTransmission.Text = "RTCM Transmission";
            // 
            // toolItemDataRecorder
            // 
            this.toolItemDataRecorder.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolItemDataRecorder.Image = ((Image)(Resources.icoDataRecorder32x32));
            this.toolItemDataRecorder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolItemDataRecorder.Name = "toolItemDataRecorder";
            this.toolItemDataRecorder.Size = new System.Drawing.Size(36, 36);
            this.toolItemDataRecorder.Text = "Data Recorder";
            // 
            // toolItemECall
            // 
            this.toolItemECall.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolItemECall.Image = ((Image)(Resources.eCall32));
            this.toolItemECall.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolItemECall.Name = "toolItemECall";
            this.toolItemECall.Size = new System.Drawing.Size(36, 36);
            this.toolItemECall.Text = "eCall compliance testing";
            this.toolItemECall.Visible = false;
            // 
            // toolItemUnr
            // 
            this.toolItemUnr.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolItemUnr.Image = ((Image)(Resources.icoUNR144_32));
            this.toolItemUnr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolItemUnr.Name = "toolItemUnr";
            this.toolItemUnr.Size = new System.Drawing.Size(36, 36);
            this.toolItemUnr.Text = "unr144 compliance testing";
            this.toolItemUnr.Visible = false;
            // 
            // toolItemRsgPlayer
            // 
            this.toolItemRsgPlayer.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolItemRsgPlayer.Image = ((Image)(Resources.icoReatimeScenarioPlayer32x32));
            this.toolItemRsgPlayer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolItemRsgPlayer.Name = "toolItemRsgPlayer";
            this.toolItemRsgPlayer.Size = new System.Drawing.Size(36, 36);
            this.toolItemRsgPlayer.Text = "rsg player";
            this.toolItemRsgPlayer.Visible = false;
            // 
            // toolItemSpoofingTest
            // 
            this.toolItemSpoofingTest.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolItemSpoofingTest.Image = ((Image)(Resources.icoSpoofing));
            this.toolItemSpoofingTest.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolItemSpoofingTest.Name = "toolItemSpoofingTest";
            this.toolItemSpoofingTest.Size = new System.Drawing.Size(36, 36);
            this.toolItemSpoofingTest.Text = "spoofing test tool";
            this.toolItemSpoofingTest.Visible = false;
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 39);
            // 
            // toolItemGsgBrowser
            // 
            this.toolItemGsgBrowser.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolItemGsgBrowser.Image = ((Image)(Resources.icoWebInterface32x32));
            this.toolItemGsgBrowser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolItemGsgBrowser.Name = "toolItemGsgBrowser";
            this.toolItemGsgBrowser.Size = new System.Drawing.Size(36, 36);
            this.toolItemGsgBrowser.Text = "Browser";
            // 
            // toolItemConsole
            // 
            this.toolItemConsole.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolItemConsole.Image = ((Image)(Resources.icoConsole32x32));
            this.toolItemConsole.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolItemConsole.Name = "toolItemConsole";
            this.toolItemConsole.Size = new System.Drawing.Size(36, 36);
            this.toolItemConsole.Text = "Console";
            // 
            // toolItemFileManager
            // 
            this.toolItemFileManager.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolItemFileManager.Image = ((Image)(Resources.icoFileManager32x32));
            this.toolItemFileManager.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolItemFileManager.Name = "toolItemFileManager";
            this.toolItemFileManager.Size = new System.Drawing.Size(36, 36);
            this.toolItemFileManager.Text = "File Manager";
            // 
            // toolItemUploader
            // 
            this.toolItemUploader.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolItemUploader.Image = ((Image)(Resources.icoUploader32x32));
            this.toolItemUploader.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolItemUploader.Name = "toolItemUploader";
            this.toolItemUploader.Size = new System.Drawing.Size(36, 36);
            this.toolItemUploader.Text = "Uploader";
            // 
            // toolScenarioGenerator
            // 
            this.toolScenarioGenerator.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolScenarioGenerator.Image = ((Image)(Resources.icoScenarioGenerator32x32_2));
            this.toolScenarioGenerator.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolScenarioGenerator.Name = "toolScenarioGenerator";
            this.toolScenarioGenerator.Size = new System.Drawing.Size(36, 36);
            this.toolScenarioGenerator.Text = "Uploader";
            this.toolScenarioGenerator.Visible = false;
            // 
            // toolTrajectoryConverter
            // 
            this.toolTrajectoryConverter.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolTrajectoryConverter.Image = ((Image)(Resources.icoTrajectoryConverter32x32));
            this.toolTrajectoryConverter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolTrajectoryConverter.Name = "toolTrajectoryConverter";
            this.toolTrajectoryConverter.Size = new System.Drawing.Size(36, 36);
            this.toolTrajectoryConverter.Text = "Uploader";
            this.toolTrajectoryConverter.Visible = false;
            // 
            // toolRinexEditor
            // 
            this.toolRinexEditor.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolRinexEditor.Image = ((Image)(Resources.icoRinexEditorSats1));
            this.toolRinexEditor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRinexEditor.Name = "toolRinexEditor";
            this.toolRinexEditor.Size = new System.Drawing.Size(36, 36);
            this.toolRinexEditor.Text = "Rinex editor";
            this.toolRinexEditor.Click += new EventHandler(this.OnToolsRinexEditor);
            // 
            // toolAntennaPatternEditor
            // 
            this.toolAntennaPatternEditor.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolAntennaPatternEditor.Image = ((Image)(Resources.icoAntennaEditor_32_hot));
            this.toolAntennaPatternEditor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAntennaPatternEditor.Name = "toolAntennaPatternEditor";
            this.toolAntennaPatternEditor.Size = new System.Drawing.Size(36, 36);
            this.toolAntennaPatternEditor.Text = "Antenna pattern editor";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 39);
            // 
            // toolItemHelp
            // 
            this.toolItemHelp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolItemHelp.Image = ((Image)(Resources.icoHelp32x32));
            this.toolItemHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolItemHelp.Name = "toolItemHelp";
            this.toolItemHelp.Size = new System.Drawing.Size(36, 36);
            this.toolItemHelp.Text = "He&lp";
            this.toolItemHelp.Click += new EventHandler(this.OnHelpShowHelp);
            // 
            // splitter1
            // 
            this.splitter1.Dock = DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 452);
            this.splitter1.Margin = new Padding(2);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(734, 2);
            this.splitter1.TabIndex = 7;
            this.splitter1.TabStop = false;
            // 
            // tips
            // 
            this.tips.Dock = DockStyle.Bottom;
            this.tips.Location = new System.Drawing.Point(0, 454);
            this.tips.Margin = new Padding(4);
            this.tips.Name = "tips";
            this.tips.ReadOnly = true;
            this.tips.Size = new System.Drawing.Size(734, 58);
            this.tips.TabIndex = 5;
            this.tips.Text = "";
            // 
            // FormMainFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 512);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tips);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.appMenu);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.appMenu;
            this.MinimumSize = new Size(750, 547);
            this.Name = "FormMainFrame";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Application";
            this.MdiChildActivate += new EventHandler(this.OnChildActivate);
            this.Shown += new EventHandler(this.OnFormShown);
            this.appMenu.ResumeLayout(false);
            this.appMenu.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Controls

        /// <summary>Application menu.</summary>
        private MenuStrip appMenu;

        #endregion

        #region Controls

        /// <summary>Called when window menu item is clicked.</summary>
        public ToolStripMenuItem menuItemWindow;

        #endregion

        #region Controls

        private ToolStripSeparator toolStripSeparator1;

        #endregion

        #region Controls

        private ToolStripSeparator toolStripSeparator3;

        private ToolStripSeparator toolStripSeparator5;

        #endregion

        #region Controls

        private ToolStripSeparator toolStripSeparator6;

        private ToolStripSeparator toolStripSeparator2;

        /// <summary>Tool bar.</summary>
        public ToolStrip toolStrip;

        private ToolStripSeparator toolStripSeparator;

        private ToolStripSeparator toolStripSeparator4;

        private ToolStripSeparator toolStripSeparator8;

        private ToolStripSeparator toolStripSeparator7;

        private ToolStripSeparator toolStripSeparator9;

        #endregion

        #region Controls

        /// <summary>Called when File menu is clicked.</summary>
        public ToolStripMenuItem menuItemFile;

        #endregion

        #region Controls

        /// <summary>Called when Exit menu item is clicked.</summary>
        public ToolStripMenuItem menuItemExit;

        #endregion

        #region Controls

        /// <summary>Called when Open menu item is clicked.</summary>
        public ToolStripMenuItem menuItemOpen;

        /// <summary>Called when Save menu item is clicked.</summary>
        public ToolStripMenuItem menuItemSave;

        /// <summary>Called when Save As menu item is clicked.</summary>
        public ToolStripMenuItem menuItemSaveAs;

        #endregion

        #region Controls

        /// <summary>Called when Help menu is clicked.</summary>
        public ToolStripMenuItem menuItemHelp;

        /// <summary>Called when About menu item is clicked.</summary>
        public ToolStripMenuItem menuItemAbout;

        /// <summary>Called when Registration menu item is clicked.</summary>
        public ToolStripMenuItem menuItemRegister;

        /// <summary>Called when User Manual menu item is clicked.</summary>
        public ToolStripMenuItem menuItemUserManual;

        // ReSharper disable once InconsistentNaming
        /// <summary>Called when Protocol Reference menu item is clicked.</summary>
        public ToolStripMenuItem menuItemProtocolRef;

        #endregion

        #region Controls

        /// <summary>Called when Window Tile Horizontal menu item is clicked.</summary>
        public ToolStripMenuItem menuItemTileHorizontal;

        /// <summary>Called when Window Tile Vertical menu item is clicked.</summary>
        public ToolStripMenuItem menuItemTileVertical;

        /// <summary>Called when Window Cascade menu item is clicked.</summary>
        public ToolStripMenuItem menuItemCascade;

        /// <summary>Called when View Change language menu item is clicked.</summary>
        public ToolStripMenuItem menuItemLanguage;

        /// <summary>Called when View Change language to russian menu item is clicked.</summary>
        public ToolStripMenuItem menuItemLangRussian;

        /// <summary>Called when View Change language to english menu item is clicked.</summary>
        public ToolStripMenuItem menuItemLangEnglish;

        /// <summary>Called when View Application Log menu item is clicked.</summary>
        public ToolStripMenuItem menuItemLog;

        /// <summary>Called when Window Close All menu item is clicked.</summary>
        public ToolStripMenuItem menuItemCloseAll;

        #endregion

        #region Controls

        /// <summary>Called when Tools menu item is clicked.</summary>
        public ToolStripMenuItem menuItemTools;

        /// <summary>Called when View menu is clicked.</summary>
        public ToolStripMenuItem menuItemView;

        /// <summary>Called when Scenario Editor menu item is clicked.</summary>
        public ToolStripMenuItem menuItemScenarioEditor;

        /// <summary>Called when Trajectory Editor menu item is clicked.</summary>
        public ToolStripMenuItem menuItemTrajectoryEditor;

        /// <summary>Called when Events Editor menu item is clicked.</summary>
        public ToolStripMenuItem menuItemEventsEditor;

        /// <summary>Called when Device Console menu item is clicked.</summary>
        public ToolStripMenuItem menuItemDeviceConsole;

        /// <summary>Called when 'Device File Manager' menu item is clicked.</summary>
        public ToolStripMenuItem menuItemDeviceFileManager;

        /// <summary>Called when 'Uploader' menu item is clicked.</summary>
        public ToolStripMenuItem menuItemUploader;

        public ToolStripMenuItem menuItemSettings;

        #endregion

        #region Controls

        /// <summary>Called when Open toolbar item is clicked.</summary>
        public ToolStripButton toolItemOpen;

        /// <summary>Called when Save toolbar item is clicked.</summary>
        public ToolStripButton toolItemSave;

        /// <summary>Called when New Scenario toolbar item is clicked.</summary>
        public ToolStripButton toolItemNewScen;

        /// <summary>Called when New Trajectory toolbar item is clicked.</summary>
        public ToolStripButton toolItemNewTraj;

        /// <summary>Called when New events toolbar item is clicked.</summary>
        public ToolStripButton toolItemNewEvents;

        /// <summary>Called when Help toolbar item is clicked.</summary>
        public ToolStripButton toolItemHelp;

        /// <summary>Called when Console toolbar item is clicked.</summary>
        public ToolStripButton toolItemConsole;

        /// <summary>Called when File Manager toolbar item is clicked.</summary>
        public ToolStripButton toolItemFileManager;

        /// <summary>Called when Uploader toolbar item is clicked.</summary>
        public ToolStripButton toolItemUploader;

        /// <summary>Called when GsgBrowser toolbar item is clicked.</summary>
        public ToolStripButton toolItemGsgBrowser;

        #endregion

        #region Controls

        /// <summary>Called when ' Recent' menu item is clicked.</summary>
        public ToolStripMenuItem menuItemRecent;

        private ToolStripSeparator toolStripSeparator10;

        #endregion

        #region Controls

        /// <summary>Called when 'tips box' menu item is clicked.</summary>
        public ToolStripMenuItem menuItemTipsBox;

        #endregion

        #region Controls

        /// <summary>Called when extended data recorder menu item is clicked.</summary>
        public ToolStripMenuItem menuItemDataRecorder;

        #endregion

        #region Controls

        /// <summary>Called when 'Trajectory converter'item is clicked.</summary>
        public ToolStripMenuItem menuItemTrajectoryConverter;

        #endregion

        #region Controls

        /// <summary>'RSG editor' menu item.</summary>
        public ToolStripMenuItem menuItemRsgEditor;

        #endregion

        #region Controls

        /// <summary>Called when Realtime Scenario Player menu item is clicked.</summary>
        public ToolStripMenuItem menuItemRealtimeScenarioPlayer;

        #endregion

        #region Controls

        /// <summary>Called when 'Scenario generator' menu item is clicked.</summary>
        public ToolStripMenuItem menuItemScenarioGenerator;

        #endregion

        #region Controls

        /// <summary>Called when Rtcm transmission menu item is clicked.</summary>
        public ToolStripMenuItem menuItemRtcmTransmission;

        #endregion

        #region Controls

        /// <summary>Called when Browser menu item is clicked.</summary>
        public ToolStripMenuItem menuItemBrowser;

        #endregion

        #region Controls

        /// <summary>Called when 'RSG editor' tool bar item is clicked.</summary>
        public ToolStripButton toolItemNewRsgTrajectory;

        #endregion

        private ToolStripSeparator toolStripSeparator11;

        #region Controls

        /// <summary>Called when 'HELP BROWSER' menu item is clicked.</summary>
        public ToolStripMenuItem menuItemShowHelp;

        #endregion

        #region Controls

        /// <summary>Called when 'RTCM transmission' tool bar item is clicked.</summary>
        public ToolStripButton toolRtcmTransmission;

        /// <summary>Called when 'xtended data recorder' tool bar item is clicked.</summary>
        public ToolStripButton toolItemDataRecorder;

        /// <summary>Called when 'scenario generator' tool bar item is clicked.</summary>
        public ToolStripButton toolScenarioGenerator;

        /// <summary>Called when 'Trajectory Converter' tool bar item is clicked.</summary>
        public ToolStripButton toolTrajectoryConverter;

        #endregion

        #region Controls

        private ToolStripSeparator toolStripSeparator12;

        private ToolStripSeparator toolStripSeparator13;

        #endregion

        #region Controls

        /// <summary>Message box text</summary>
        private GlobalToolTipRichTextBox tips;

        private Splitter splitter1;

        /// <summary>Called when 'toolRinexEditor' tool bar item is clicked.</summary>
        public ToolStripButton toolRinexEditor;

        /// <summary>Called when 'menuItemRinexEditor' menu item is clicked.</summary>
        public ToolStripMenuItem menuItemRinexEditor;

        #endregion

        public ToolStripButton toolAntennaPatternEditor;

        public ToolStripMenuItem menuItemAntennaPatternEditor;
        private ToolStripSeparator toolStripSeparator14;

        #region Controls

        /// <summary> 'Save problem report' menu item is clicked.</summary>
        public ToolStripMenuItem menuItemSaveProblemReport;

        #endregion

        #region Controls

        /// <summary>Called when view changed language to 'fr' menu item is clicked.</summary>
        public ToolStripMenuItem frenchToolStripMenuItem;

        #endregion

        #region Controls

        /// <summary>Called when 'GNSS Calculator'item is clicked.</summary>
        public ToolStripMenuItem menuItemGnssCalculator;

        #endregion

        #region Controls

        /// <summary>Called when 'Spoofing test tool'menu item is clicked.</summary>
        public ToolStripMenuItem menuItemSpoofingTest;

        #endregion

        #region Controls

        /// <summary>Called when 'accident emergency call systems'menu item is clicked.</summary>
        public ToolStripMenuItem emergencyCallSystemsToolStripMenuItem;

        #endregion

        #region Controls

        /// <summary>Called when 'ecall compliance testing'menu item is clicked.</summary>
        public ToolStripMenuItem menuItemECallTest;

        /// <summary>Called when 'un r144 compliance testing'menu item is clicked.</summary>
        public ToolStripMenuItem menuItemUnrTest;

        #endregion

        #region Controls

        /// <summary>Called when 'ecall compliance testing'tool bar item is clicked.</summary>
        public ToolStripButton toolItemECall;

        /// <summary>Called when 'unr144 compliance testing'tool bar item is clicked.</summary>
        public ToolStripButton toolItemUnr;

        /// <summary>Called when 'rsg player'tool bar item is clicked.</summary>
        public ToolStripButton toolItemRsgPlayer;

        /// <summary>Called when 'spoofing test tool'tool bar item is clicked.</summary>
        public ToolStripButton toolItemSpoofingTest;

        #endregion
    }
}
