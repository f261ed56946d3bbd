/*
 * Labels the Tools menu entries with translated text, enables or disables them depending on
 * SecurityManager.IsExpired, and opens the RINEX editor, the settings dialog and the calculator on
 * request. The constructor writes to the form's menu items, so those items must already exist, and
 * it ends by applying the enabled states once.
 */
using System.Windows.Forms;
using TalriTiaAppUtilities.Translation;
using GsgUi.Common;
using GsgUi.Editors.Calculator;
using GsgUi.Translation;
using WelleVia.Remote.ECall;
using WelleVia.Utils.Security;
using WelleVia.Utils.Settings;
using GsgStudioView.App.Settings;
using GsgStudioView.Translation;

namespace GsgStudioView.App.MainFrame
{
    internal class MainFrameTools
    {
        private readonly FormMainFrame _form;

        public MainFrameTools(FormMainFrame form)
        {
            _form = form;
            _form.menuItemTools.Text = CommonTranslation.MenuTools();
            _form.menuItemScenarioGenerator.Text = GsgUiTranslation.TitleScenarioGenerator();
            _form.menuItemScenarioEditor.Text = GsgUiTranslation.TitleEdScenario();
            _form.menuItemRsgEditor.Text = GsgUiTranslation.TitleEdRsg();

            _form.menuItemTrajectoryEditor.Text = GsgUiTranslation.TitleEdTrajectory();
            _form.menuItemEventsEditor.Text = GsgUiTranslation.TitleEdEvents();

            _form.menuItemRtcmTransmission.Text = GsgUiTranslation.TitleRtcmTransmission();

            _form.menuItemUploader.Text = GsgUiTranslation.TitleUploader();
            _form.menuItemDeviceFileManager.Text = GsgUiTranslation.TitleFileManager();
            _form.menuItemDeviceConsole.Text = GsgUiTranslation.TitleConsole();
            // The trailing ellipsis marks an entry that opens a dialog, which matches OnSettings
            // showing the settings form modally.
            _form.menuItemSettings.Text = StudioViewTranslation.TitleAppSettings() + "...";

            _form.menuItemDataRecorder.Text = GsgUiTranslation.Recorder();
            _form.menuItemBrowser.Text = GsgUiTranslation.GsgBrowser();
            _form.menuItemTrajectoryConverter.Text = GsgUiTranslation.TrajConverter();
            _form.menuItemRealtimeScenarioPlayer.Text = GsgUiTranslation.TitleRsgPlayer();
            _form.menuItemRinexEditor.Text = StudioViewTranslation.TitleRinexEditor();
            _form.menuItemAntennaPatternEditor.Text = GsgUiTranslation.TitleEdAntennaPattern();
            _form.emergencyCallSystemsToolStripMenuItem.Text = GsgUiTranslation.MenuItemAccidentEmergencyCallSystems();
            // The two emergency-call test entries take their names from ECallStandardUtils, one
            // for each standard, rather than from the translation tables.
            _form.menuItemECallTest.Text = ECallStandardUtils.GetTestProcedureName(ECallStandard.ECall);
            _form.menuItemUnrTest.Text = ECallStandardUtils.GetTestProcedureName(ECallStandard.UNR114);
            _form.menuItemSpoofingTest.Text = GsgUiTranslation.TitleSpoofingTest();

            ApplyRegistrationMenuTools();
        }

        // ReSharper disable once InconsistentNaming
        public void ApplyRegistrationMenuTools()
        {
            // Only the direct children of the Tools menu are visited, so entries inside nested
            // submenus keep their own Enabled flag; the type check skips separators and other
            // non-menu items.
            foreach (var item in _form.menuItemTools.DropDownItems)
            {
                if (item is ToolStripMenuItem)
                    // ReSharper disable once PossibleNullReferenceException
                    (item as ToolStripMenuItem).Enabled = !SecurityManager.IsExpired();
            }
            // This entry is enabled again after the loop, so it stays usable even when IsExpired
            // returns true.
            _form.menuItemUploader.Enabled = true;
        }

        public void OnRinexEditor()
        {
            GsgUiServices.OpenRinexEditor("");
        }

        public void OnSettings()
        {
            // ShowDialog blocks until the settings form is closed.
            new FormAppSettings().ShowDialog();
        }

        public void OnCalculator()
        {
            // Show returns at once, so each call opens another independent calculator window.
            new CalculatorForm().Show();
        }
    }
}
