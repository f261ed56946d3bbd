using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using global::GsgUi.Common;
using TalriTiaAppControls.MenuEx;
using WelleVia.Utils.Security;
using WelleVia.Utils.Settings;

namespace GsgStudio.Tests.GsgUiEditors
{
    /// <summary>
    /// What an editor window needs from the program: settings, a licence that has not expired and
    /// a main frame whose recent-files list the editors update; and a way to answer the modal
    /// dialogs the editors open.
    /// </summary>
    internal static class EditorTestSetup
    {
        public static string TempPath(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);
        }

        public static void Prepare()
        {
            AppSettings.Load(TempPath(".properties"));
            SecurityManager.SetRegistrationRequired(false);
            SecurityManager.Initialize();
            new FormMainFrameBase().RecentFiles = new MenuRecentFiles(new ToolStripMenuItem(), 16);
        }

        /// <summary>
        /// Runs answer once on the next shown dialog of type T (and of the type named, if given), from
        /// a timer that ticks inside the dialog's own message loop.
        /// </summary>
        public static void AnswerDialog<T>(Action<T> answer, string typeName = null) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (o, e) =>
            {
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (typeName == null || f.GetType().Name == typeName));
                if (dialog == null)
                    return;
                timer.Stop();
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
