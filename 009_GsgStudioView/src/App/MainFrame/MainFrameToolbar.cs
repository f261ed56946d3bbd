/*
 * Sets translated captions on the main form's toolbar buttons, merges the active editor's own tool
 * strip into that toolbar, and enables buttons by editor presence and the SecurityManager expiry
 * state. MergeToolbars keeps the strip it last merged in _mergedToolStrip, so each call first
 * reverts that strip and then merges the current editor's. UpdateItemsEnableState and
 * MainFrameFile.UpdateMenuItems both set toolItemSave.Enabled, so whichever of them runs later
 * decides its state.
 */
using System;
using TalriTiaAppUtilities.Translation;
using WelleVia.Remote.ECall;
using WelleVia.Utils.Security;
using GsgUi.Editors;
using GsgUi.Translation;
using GsgStudioView.Translation;

namespace GsgStudioView.App.MainFrame
{
    internal class MainFrameToolbar
    {
        private readonly FormMainFrame _form;
        private System.Windows.Forms.ToolStrip _mergedToolStrip;

        public MainFrameToolbar(FormMainFrame form)
        {
            _form = form;
            // tools
            _form.toolItemOpen.Text = CommonTranslation.MenuItemOpen().Replace("...", "");
            _form.toolItemSave.Text = CommonTranslation.MenuItemSave();
            _form.toolItemNewScen.Text = GsgUiTranslation.TitleEdScenario();
            _form.toolItemNewRsgTrajectory.Text = GsgUiTranslation.TitleEdRsg();
            _form.toolItemNewTraj.Text = GsgUiTranslation.TitleEdTrajectory();
            _form.toolItemNewEvents.Text = GsgUiTranslation.TitleEdEvents();
            _form.toolRtcmTransmission.Text = GsgUiTranslation.TitleRtcmTransmission();
            _form.toolItemDataRecorder.Text = GsgUiTranslation.Recorder();
            _form.toolItemECall.Text = ECallStandardUtils.GetTestProcedureName(ECallStandard.ECall);
            _form.toolItemUnr.Text = ECallStandardUtils.GetTestProcedureName(ECallStandard.UNR114);
            _form.toolItemRsgPlayer.Text = GsgUiTranslation.TitleRsgPlayer();
            _form.toolItemUploader.Text = GsgUiTranslation.TitleUploader();
            _form.toolItemConsole.Text = GsgUiTranslation.TitleConsole();
            _form.toolItemFileManager.Text = GsgUiTranslation.TitleFileManager();
            _form.toolItemGsgBrowser.Text = GsgUiTranslation.GsgBrowser();
            _form.toolScenarioGenerator.Text = GsgUiTranslation.TitleScenarioGenerator();
            _form.toolTrajectoryConverter.Text = GsgUiTranslation.TrajConverterFormTitle();
            _form.toolRinexEditor.Text = StudioViewTranslation.TitleRinexEditor();
            _form.toolAntennaPatternEditor.Text = GsgUiTranslation.TitleEdAntennaPattern();
            _form.toolItemHelp.Text = CommonTranslation.Help();
            _form.toolItemSpoofingTest.Text = GsgUiTranslation.TitleSpoofingTest();
            // enable state
            UpdateItemsEnableState();
        }

        // одна панельтули
        public void MergeToolbars()
        {
            // Null when no editor is active; the call then only reverts the earlier merge and
            // leaves the toolbar with its own items.
            var childToolStrip = _form.GetActiveEditor() == null ? null : _form.GetActiveEditor().GetToolStrip();
            // Any earlier merge is undone first. Otherwise items from a previously active editor
            // would stay on the toolbar next to the new editor's items. Mono's RevertMerge(target)
            // throws when nothing is merged, so the merged strip is kept and named.
            if (_mergedToolStrip != null)
                System.Windows.Forms.ToolStripManager.RevertMerge(_form.toolStrip, _mergedToolStrip);
            // Stored even when null, so the next call skips RevertMerge when nothing is merged.
            _mergedToolStrip = childToolStrip;
            if (childToolStrip != null)
            {
                System.Windows.Forms.ToolStripManager.Merge(childToolStrip, _form.toolStrip);
            }
        }

        public void UpdateItemsEnableState()
        {
            // True while IsExpired() returns false; Save then needs an active editor as well,
            // while Open, three of the New buttons, Console and File Manager need only this value.
            var expired = !SecurityManager.IsExpired();
            var isActive = _form.GetActiveEditor() != null && expired;
            // Unlike MainFrameFile.UpdateMenuItems, this ignores whether the active editor is
            // modified.
            _form.toolItemSave.Enabled = isActive;
            _form.toolItemOpen.Enabled = _form.toolItemNewScen.Enabled = _form.toolItemNewTraj.Enabled = _form.toolItemNewEvents.Enabled =
                _form.toolItemConsole.Enabled = _form.toolItemFileManager.Enabled = expired;
        }
    }
}
