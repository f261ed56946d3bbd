/*
 * Base main window for an MDI application. The constructor registers the form with GsgUiServices
 * and hooks closing. A derived form must call SetRecentFiles before Initialize, because Initialize
 * restores window bounds and the recent-file list from AppSettings through RecentFiles. Closing
 * writes them back. ShowMdiChild sizes and shows child forms and, for editors, refreshes menu
 * state when the active editor's modified flag changes.
 */
using System;
using System.Windows.Forms;
using GsgUi.Editors;
using WelleVia.Utils.Security;
using WelleVia.Utils.Settings;
using WelleVia.Utils.Parameters;
using TalriTiaAppControls.MenuEx;
using TalriTiaAppUtilities.Application;
using GsgUi.Translation;

namespace GsgUi.Common
{
    public class FormMainFrameBase : Form
    {
        public MenuRecentFiles RecentFiles;

        public FormMainFrameBase()
        {
            GsgUiServices.SetMainForm(this);
            this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
        }

        protected void Initialize()
        {
            this.InitializeTitle();
            this.SettingsLoad();
        }

        protected void SetRecentFiles(MenuRecentFiles recentFiles)
        {
            this.RecentFiles = recentFiles;
        }

        #region Settings

        private void SettingsLoad()
        {
            this.Left = AppSettings.General.FrameLeft.Value;
            this.Top = AppSettings.General.FrameTop.Value;
            this.Width = AppSettings.General.FrameWidth.Value;
            this.Height = AppSettings.General.FrameHeight.Value;
            this.WindowState = (FormWindowState)AppSettings.General.FrameState.Value;
            this.RecentFiles.UnSerialize(AppSettings.General.RecentFiles.Value);
        }

        private void SettingsSave()
        {
            // When maximized or minimized, Bounds describes that state, so RestoreBounds supplies
            // the normal rectangle. The state itself is stored separately so both can be restored.
            var rc = this.Bounds;
            if (this.WindowState != FormWindowState.Normal)
                rc = this.RestoreBounds;
            AppSettings.General.FrameLeft.Value = rc.Left;
            AppSettings.General.FrameTop.Value = rc.Top;
            AppSettings.General.FrameWidth.Value = rc.Width;
            AppSettings.General.FrameHeight.Value = rc.Height;
            AppSettings.General.FrameState.Value = (int)this.WindowState;
            AppSettings.General.RecentFiles.Value = this.RecentFiles.Serialize();
        }

        #endregion

        #region Title

        private void InitializeTitle()
        {
            // The suffix is empty for registered installs and otherwise appends the translated
            // unregistered marker.
            var registered = SecurityManager.IsRegistered() ? string.Empty :
                                                              " - " + GsgUiTranslation.TitleUnregistered();
            var versArr = AppInfo.GetAppVersion().Split('.');
            this.Text = string.Format("{0}  [v.{1}.{2}.{3}.{4}{5}]", 
                                      AppInfo.GetAppProductName(),
                                      versArr[0], versArr[1], versArr[2], versArr[3],
                                      registered);
        }

        #endregion

        /// <summary>
        /// Hook for derived forms; the default does nothing. ShowMdiChild calls it when the active
        /// editor's modified state changes.
        /// </summary>
        protected virtual void UpdateMenuItemsEnableState()
        {
        }

        /// <summary>
        /// Returns the first MdiClient among the form's direct controls, or null when the form is
        /// not an MDI container.
        /// </summary>
        private MdiClient GetMdiClientWindow()
        {
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is MdiClient)
                    return (MdiClient)ctrl;
            }

            return null;
        }

        public void ShowMdiChild(Form child, FormWindowState winState = FormWindowState.Maximized)
        {
            if (child == null)
                return;

            // ShowMdiChild reads ClientSize from this result, so the form must be an MDI
            // container.
            var mdiClient = this.GetMdiClientWindow();
            
            // The child gets three quarters of the MDI area, with a minimum of 750x550. An 800x600
            // area gives 600x450, which is raised to 750x550; a 1600x1000 area gives 1200x750.
            var width = mdiClient.ClientSize.Width * 3 / 4;
            var height = mdiClient.ClientSize.Height * 3 / 4;
            child.Width = width < 750 ? 750 : width; 
            child.Height = height < 550 ? 550 : height;
            child.MdiParent = this;
            child.WindowState = winState;
            child.StartPosition = FormStartPosition.CenterParent;
            child.Show();
            var editor = child as FormEditorBase;
            if (editor != null)
            {
                // Only changes from the currently active editor update the menus, so edits in
                // background editors leave them alone.
                editor.ModifiedChanged += (o, e) => 
                {
                    if (ReferenceEquals(o, this.GetActiveEditor()))
                        UpdateMenuItemsEnableState();
                };
            }
        }

        public FormEditorBase GetActiveEditor()
        {
            return this.ActiveMdiChild as FormEditorBase;
        }

        #region Protected

        public static void BringToFront(Form child)
        {
            // A minimized child is restored first so that Activate shows it.
            if (child.WindowState == FormWindowState.Minimized)
                child.WindowState = FormWindowState.Normal;

            child.Activate();
        }

        #endregion

        #region Events

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // e.Cancel is cleared only when no children are open; otherwise it is left as set.
            // Settings are saved in either case.
            if (this.MdiChildren.Length == 0)
            {
                e.Cancel = false;
            }

            this.SettingsSave();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F1 is handled here before child controls see it. Returning true marks the key as
            // consumed.
            if (keyData == Keys.F1)
            {
                GsgUiServices.ShowHelp(this.ActiveMdiChild);
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion
    }
}
