/*
 * Labels the Window menu and closes every MDI child of the main form on request.
 */
using System.Windows.Forms;
using TalriTiaAppUtilities.Translation;
using WelleVia.Utils.Settings;

namespace GsgStudioView.App.MainFrame
{
    internal class MainFrameWindow
    {
        private readonly FormMainFrame _form;

        public MainFrameWindow(FormMainFrame form)
        {
            _form = form;
            _form.menuItemWindow.Text = CommonTranslation.MenuWindow();
            _form.menuItemCloseAll.Text = CommonTranslation.MenuItemCloseAll();
        }

        public void OnCloseAll()
        {
            // MdiChildren returns an array snapshot, so children that close during the loop do not
            // disturb it.
            foreach (Form child in _form.MdiChildren)
                child.Close();
        }
    }
}
