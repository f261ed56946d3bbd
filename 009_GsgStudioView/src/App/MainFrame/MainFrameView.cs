/*
 * Builds the translated View menu, checks the entry for the configured interface language, shows
 * the tips box and the log, and switches language by exiting and then restarting the application.
 * The new language name is stored before shutdown, so it is in place when the application
 * restarts.
 */
using TalriTiaAppControls.Forms;
using TalriTiaAppControls.Translation;
using TalriTiaAppUtilities.Translation;
using GsgUi.Common;
using GsgUi.Translation;
using WelleVia.Utils.Security;
using WelleVia.Utils.Settings;
using System;

namespace GsgStudioView.App.MainFrame
{
    internal class MainFrameView
    {
        private readonly FormMainFrame _form;

        public MainFrameView(FormMainFrame form)
        {
            _form = form;
            _form.menuItemView.Text = CommonTranslation.MenuView();
            _form.menuItemTipsBox.Text = GsgUiTranslation.TitleTipsBox() + "...";
            _form.menuItemTileHorizontal.Text = CommonTranslation.MenuItemTileHorz();
            _form.menuItemTileVertical.Text = CommonTranslation.MenuItemTileVert();
            _form.menuItemCascade.Text = CommonTranslation.MenuItemCascade();
            _form.menuItemLanguage.Text = CommonTranslation.MenuItemLanguages();
            _form.menuItemLog.Text = AppControlsTranslation.TitleLog();

            string language = AppSettings.General.UiLanguageName.Value;
            // The comparison is exact and case-sensitive, so a stored name that matches none of
            // the three languages leaves every language entry unchecked.
            _form.menuItemLangRussian.Checked = language.Equals(SupportedLanguages.Russian.Name);
            _form.menuItemLangEnglish.Checked = language.Equals(SupportedLanguages.English.Name);
            _form.frenchToolStripMenuItem.Checked = language.Equals(SupportedLanguages.French.Name);
        }

        public void ShowTipsBox(bool forced)
        {
            // An expired state suppresses the box only for unforced calls, and the parameterless
            // overload always forces it.
            if (SecurityManager.IsExpired() && !forced)
                return;
            Program.MainForm.ShowMdiChild(new FormAppTipsBox(), System.Windows.Forms.FormWindowState.Maximized);
        }
        public void ShowTipsBox()
        {
            ShowTipsBox(true);
        }

        public void OnShowLog()
        {
            new FormAppLog().ShowDialog();
        }

        public void ChangeLanguageTo(string language)
        {
            // ReSharper disable once PossibleNullReferenceException
            if (AppSettings.General.UiLanguageName.Value.Equals(language))
                return;
            // Application.Exit raises closing for the open forms, and if any of them cancels,
            // e.Cancel is set and both the language and the restart are left untouched.
            var e = new System.ComponentModel.CancelEventArgs();
            System.Windows.Forms.Application.Exit(e);
            if (!e.Cancel)
            {
                // The name is stored only after the exit has gone ahead, and Restart runs from the
                // BeforeShutdown handler, so a new instance starts as this one shuts down.
                AppSettings.General.UiLanguageName.Value = language;
                Program.BeforeShutdown += () =>
                {
                    System.Windows.Forms.Application.Restart();
                };
            }
        }
    }
}
