using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TalriTiaAppControls.General;
using TalriTiaAppControls.Utils;
using TortaNia.BaseTypes;
using WelleVia.Editors.Scenario;
using WelleVia.Remote.Device.Files;
using WelleVia.Utils.Settings;
using GsgUi.Editors.ScenarioEditor.Tabs.General;
using GsgUi.Editors.ScenarioEditor.Tabs.Navigation;
using GsgUi.Editors.ScenarioEditor.Tabs.SatellitePreview;
using GsgUi.Editors.ScenarioEditor.Tabs.Signals;
using GsgUi.Editors.Trajectory.GoogleMaps;
using GsgUi.Translation;

namespace GsgUi.Editors.ScenarioEditor
{
    /// <summary>
    /// Editor of a scenario file (*.scen). The tabs share one ScenParamsManager; a change in one
    /// tab marks the scenario modified and refreshes the side panel, which shows the scenario text
    /// as it will be saved.
    /// </summary>
    public class FormScenarioEditor : FormEditorBase
    {
        public delegate void JammersChangedEventHandler(List<GisJammer> jammers);

        /// <summary>
        /// Raised when the interference signals change, with the jammers they now describe.
        /// Trajectory editors opened from this scenario show them.
        /// </summary>
        public event JammersChangedEventHandler JammersChanged;

        private readonly ScenParamsManager parameters = new ScenParamsManager();
        private readonly ScenHighlighter highlighter;
        private readonly ScenUcBase[] tabs;

        public FormScenarioEditor()
            : base("Scenario")
        {
            InitializeComponent();

            if (IdeParams.IsDesignMode())
                return;

            tabs = new ScenUcBase[] { ucGeneral, ucNavigation, ucSignals, ucSatellitePreview };
            highlighter = new ScenHighlighter(textScenario);

            Localize();
            SettingsLoad();

            // The preview reads the manager as it loads, so it gets it before the tabs are filled.
            ucSatellitePreview.SetScenarioParamsManager(parameters);
            ucSatellitePreview.RefreshRequested += ucSatellitePreview.Generate;
            ucSignals.InterferenceSignalsChanged += OnInterferenceSignalsChanged;

            foreach (var tab in tabs)
            {
                tab.Initialize(parameters);
                tab.ParamsChanged += OnTabParamsChanged;
                tab.RefreshOtherViews += OnTabRefreshOtherViews;
                tab.TrajectoryOpened += OnTrajectoryOpened;
            }

            ParamsToPanel();
        }

        private void Localize()
        {
            SetEditorName(GsgUiTranslation.TitleEdScenario());

            tabPageGeneral.Text = GsgUiTranslation.CategoryGeneral();
            tabPageNavigation.Text = GsgUiTranslation.ScenCategoryNavigation();
            tabPageSignals.Text = GsgUiTranslation.ScenCategorySignals();
            tabPageSatellitePreview.Text = GsgUiTranslation.ScenCategorySatellitesPreview();
            toolItemTogglePanel.Text = GsgUiTranslation.ParametersPanel();
        }

        #region Settings

        private void SettingsLoad()
        {
            splitContainer.Panel2Collapsed = AppSettings.Scenario.HidePanel.Value;
            toolItemTogglePanel.Checked = !splitContainer.Panel2Collapsed;
        }

        protected override void SettingsSave()
        {
            AppSettings.Scenario.HidePanel.Value = splitContainer.Panel2Collapsed;
        }

        #endregion

        #region FormEditorBase

        protected override bool DoOpen(string path)
        {
            try
            {
                parameters.Load(path);
            }
            catch (Exception ex)
            {
                MsgBox.Error(this, ex, GsgUiTranslation.ErrorsWereDetectedDuringFileLoading());
                ParamsToView();
                return false;
            }

            // The tabs list the files found beside the scenario.
            SetScenarioFilePath(path);
            ParamsToView();
            return true;
        }

        protected override bool DoSave(string path)
        {
            bool saved;
            try
            {
                saved = parameters.Save(path);
            }
            catch (Exception ex)
            {
                MsgBox.Error(this, ex, GsgUiTranslation.ErrorsWereDetectedDuringFileSaving());
                return false;
            }
            if (!saved)
            {
                MsgBox.Error(this, GsgUiTranslation.ErrorsWereDetectedDuringFileSaving());
                return false;
            }

            // Saving corrects the signals, and a new folder has other files to offer.
            SetScenarioFilePath(path);
            ParamsToView();
            return true;
        }

        public override ToolStrip GetToolStrip()
        {
            return null;
        }

        public override string GetFileDialogFilter()
        {
            return GsgUiTranslation.FilesFilterScenario() + " (" + SupportedFileTypes.MaskScenario + ")|" + SupportedFileTypes.MaskScenario;
        }

        #endregion

        #region View

        private void SetScenarioFilePath(string path)
        {
            foreach (var tab in tabs)
                tab.SetScenarioFilePath(path);
        }

        private void ParamsToView()
        {
            foreach (var tab in tabs)
                tab.ParamsToView();
            ParamsToPanel();
            JammersChanged?.Invoke(ucSignals.GetJammers());
        }

        /// <summary>
        /// Shows the scenario text; a parameter that can't be written shows its error instead.
        /// </summary>
        private void ParamsToPanel()
        {
            try
            {
                textScenario.Text = parameters.Serialize();
            }
            catch (FormatException ex)
            {
                textScenario.Text = ex.Message;
            }
            highlighter.Highlight();
        }

        #endregion

        #region Events

        private void OnTabParamsChanged(ScenUcBase sender, ScenUcBase.UpdateViewMode mode)
        {
            SetModified();
            ParamsToPanel();
        }

        private void OnTabRefreshOtherViews(ScenUcBase sender, ScenUcBase.UpdateViewMode mode)
        {
            foreach (var tab in tabs)
            {
                if (tab != sender)
                    tab.ParamsToView(mode);
            }
        }

        /// <summary>
        /// A trajectory editor opened from the scenario learns of this editor, so it follows the
        /// jammers from now on, and gets the current ones at once.
        /// </summary>
        private void OnTrajectoryOpened(FormEditorBase editor)
        {
            var trajectoryEditor = editor as FormGMapsTrajectoryEditor;
            if (trajectoryEditor == null)
                return;

            trajectoryEditor.setScenarioEditor(this);
            trajectoryEditor.updateJammers(ucSignals.GetJammers());
        }

        private void OnInterferenceSignalsChanged()
        {
            JammersChanged?.Invoke(ucSignals.GetJammers());
        }

        private void OnTogglePanel(object sender, EventArgs e)
        {
            splitContainer.Panel2Collapsed = !toolItemTogglePanel.Checked;
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip;
        private ToolStripButton toolItemTogglePanel;
        private SplitContainer splitContainer;
        private TabControl tabControl;
        private TabPage tabPageGeneral;
        private TabPage tabPageNavigation;
        private TabPage tabPageSignals;
        private TabPage tabPageSatellitePreview;
        private ScenUcGeneral ucGeneral;
        private ScenUcNavigation ucNavigation;
        private ScenUcSignals ucSignals;
        private ScenUcSatellitePreview ucSatellitePreview;
        private RichTextBox textScenario;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            toolStrip = new ToolStrip();
            toolItemTogglePanel = new ToolStripButton();
            splitContainer = new SplitContainer();
            tabControl = new TabControl();
            tabPageGeneral = new TabPage();
            tabPageNavigation = new TabPage();
            tabPageSignals = new TabPage();
            tabPageSatellitePreview = new TabPage();
            ucGeneral = new ScenUcGeneral();
            ucNavigation = new ScenUcNavigation();
            ucSignals = new ScenUcSignals();
            ucSatellitePreview = new ScenUcSatellitePreview();
            textScenario = new RichTextBox();
            toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            tabControl.SuspendLayout();
            SuspendLayout();

            // toolStrip
            toolStrip.Items.Add(toolItemTogglePanel);
            toolStrip.Name = "toolStrip";
            toolItemTogglePanel.CheckOnClick = true;
            toolItemTogglePanel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolItemTogglePanel.Name = "toolItemTogglePanel";
            toolItemTogglePanel.Text = "Panel";
            toolItemTogglePanel.Click += OnTogglePanel;

            // splitContainer
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.FixedPanel = FixedPanel.Panel2;
            splitContainer.Name = "splitContainer";
            splitContainer.Panel1.Controls.Add(tabControl);
            splitContainer.Panel2.Controls.Add(textScenario);
            splitContainer.Size = new System.Drawing.Size(1000, 575);
            splitContainer.SplitterDistance = 700;
            splitContainer.TabIndex = 1;

            // tabControl
            tabControl.Controls.Add(tabPageGeneral);
            tabControl.Controls.Add(tabPageNavigation);
            tabControl.Controls.Add(tabPageSignals);
            tabControl.Controls.Add(tabPageSatellitePreview);
            tabControl.Dock = DockStyle.Fill;
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.TabIndex = 0;

            AddTab(tabPageGeneral, ucGeneral, "General");
            AddTab(tabPageNavigation, ucNavigation, "Navigation");
            AddTab(tabPageSignals, ucSignals, "Signals");
            AddTab(tabPageSatellitePreview, ucSatellitePreview, "Satellites preview");

            // textScenario
            textScenario.Dock = DockStyle.Fill;
            textScenario.Font = new System.Drawing.Font("Courier New", 9F);
            textScenario.Name = "textScenario";
            textScenario.ReadOnly = true;
            textScenario.TabIndex = 0;
            textScenario.WordWrap = false;

            // FormScenarioEditor
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1000, 600);
            Controls.Add(splitContainer);
            Controls.Add(toolStrip);
            Name = "FormScenarioEditor";
            Text = "FormScenarioEditor";
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            tabControl.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        private static void AddTab(TabPage page, UserControl tab, string text)
        {
            page.Controls.Add(tab);
            page.Name = tab.Name + "Page";
            page.Padding = new Padding(3);
            page.Text = text;
            page.UseVisualStyleBackColor = true;
            tab.Dock = DockStyle.Fill;
        }

        #endregion
    }
}
