/*
 * Labels the Help menu of the main form with translated texts and provides its commands: help for
 * the active MDI child, two online PDF manuals, the About and Register dialogs, and saving a
 * problem report. Only the constructor reads the registration state, hiding Register when none is
 * required; the handlers share nothing but the form reference.
 */
using System.Diagnostics;
using System.Windows.Forms;
using TalriTiaAppControls.Translation;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Application;
using TalriTiaAppUtilities.Translation;
using GsgUi.Common;
using WelleVia.Utils.Security;
using GsgStudioView.Properties;
using GsgUi.Translation;
using Application = System.Windows.Forms.Application;

namespace GsgStudioView.App.MainFrame
{
    internal class MainFrameHelp
    {
        private readonly FormMainFrame _form;

        public MainFrameHelp(FormMainFrame form)
        {
            _form = form;
            _form.menuItemHelp.Text = CommonTranslation.Help();
            _form.menuItemShowHelp.Text = CommonTranslation.Help() + "...";
            _form.menuItemAbout.Text = CommonTranslation.MenuItemAboutProgram();
            _form.menuItemRegister.Text = GsgUiTranslation.LabelRegister() + "...";
            _form.menuItemUserManual.Text = CommonTranslation.MenuItemHelpUserManual();
            _form.menuItemProtocolRef.Text = GsgUiTranslation.MenuItemHelpProtocolRef();
            _form.menuItemSaveProblemReport.Text = AppControlsTranslation.SaveProblemReport();
            // hide Register menu?
            if (!SecurityManager.IsRegistrationRequired())
                _form.menuItemRegister.Visible = false;
        }

        public void OnHelpShowHelp()
        {
            // Passes the active MDI child, or null when no child window is active, so
            // GsgUiServices gets the window the help is asked from.
            GsgUiServices.ShowHelp(_form.ActiveMdiChild);
        }

        public void OnHelpUserManual()
        {
            // Process.Start on a web address hands it to the system's default handler, usually the
            // browser, instead of starting an executable.
            System.Diagnostics.Process.Start("http://www.vendor.example/portals/0/manuals/GSG-5x%20User%20Manual.pdf");
        }

        public void OnHelpProtocolRef()
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/portals/0/manuals/GSG-5x%20Protocol%20Reference.pdf");
        }

        public void OnAbout()
        {
            // The translated description is a format string whose {0} receives the product name.
            var formAboutBox = new FormAboutBox(string.Format(GsgUiTranslation.AboutDescription(), AppInfo.GetAppProductName()), Resources.Acknowledgments);
            formAboutBox.ShowDialog(_form);
        }

        public void OnRegister()
        {
            var formRegisterBox = new FormRegisterBox();
            formRegisterBox.HideCheckBoxDontShowAgain();
            // Restart relaunches the program, so the constructor's IsRegistrationRequired check
            // runs again against the new registration and can hide the Register item.
            if (formRegisterBox.ShowDialog() == DialogResult.OK)
                Application.Restart();
        }

        public void OnHelpSaveProblemReport()
        {
            ProblemReport.Save();
        }
    }
}
