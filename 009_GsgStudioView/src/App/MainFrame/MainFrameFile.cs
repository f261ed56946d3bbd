using TalriTiaAppControls.MenuEx;
using TalriTiaAppUtilities.Translation;
using WelleVia.Utils.Security;
using GsgUi.Common;

namespace GsgStudioView.App.MainFrame
{
    /// <summary>
    /// Sets the File menu labels and enable states, and sends Open, Save and Save As to the
    /// services or the active editor.
    /// </summary>
    internal class MainFrameFile
    {
        private readonly FormMainFrame _form;

        public MainFrameFile(FormMainFrame form)
        {
            _form = form;
            _form.menuItemFile.Text = CommonTranslation.File();
            _form.menuItemOpen.Text = CommonTranslation.MenuItemOpen();
            _form.menuItemSave.Text = CommonTranslation.MenuItemSave();
            _form.menuItemSaveAs.Text = CommonTranslation.MenuItemSaveAs();
            _form.menuItemRecent.Text = CommonTranslation.MenuItemRecent();
            _form.menuItemExit.Text = CommonTranslation.MenuItemExit();
            // Mono merges the active editor's File items into this drop-down again at each
            // activation, but its revert does not put back the Save and Save As they replaced,
            // so both vanish. Kept out of Mono's merge, the drop-down keeps its own, which save the
            // active editor. .NET merges the items of a drop-down without asking its AllowMerge.
            _form.menuItemFile.DropDown.AllowMerge = false;
            // handlers
            UpdateMenuItems();
            // Clicks on recent files go to the private path overload of OnOpen. The public OnOpen
            // with no arguments shows the open dialog instead.
            form.RecentFiles.RecentFileClicked += new MenuRecentFiles.RecentFileClickedEventHandler(OnOpen);
        }

        public void UpdateMenuItems()
        {
            var expired = SecurityManager.IsExpired();
            _form.menuItemOpen.Enabled = !expired;
            var activeEditor = _form.GetActiveEditor();
            // Save and Save As are disabled when there is no editor to save or the licence has
            // expired. The toolbar Save button is kept in step with the menu.
            if (activeEditor == null || expired)
            {
                _form.menuItemSave.Enabled = _form.menuItemSaveAs.Enabled = _form.toolItemSave.Enabled = false;
            }
            else
            {
                // Save is offered only when the editor has unsaved changes. Save As is always
                // offered while an editor is active.
                _form.menuItemSave.Enabled = _form.toolItemSave.Enabled = activeEditor.IsModified();
                _form.menuItemSaveAs.Enabled = true;
            }
        }

        public void OnOpen()
        { GsgUiServices.OpenFile(); }

        private void OnOpen(string path)
        { GsgUiServices.OpenFile(path); }

        /// <summary>
        /// Does nothing when no editor is active.
        /// </summary>
        public void OnSave()
        {
            var activeEditor = _form.GetActiveEditor();
            if (activeEditor != null)
            {
                activeEditor.Save();
            }
        }

        public void OnSaveAs()
        {
            var activeEditor = _form.GetActiveEditor();
            if (activeEditor != null)
            {
                activeEditor.SaveAs();
            }
        }
    }
}
