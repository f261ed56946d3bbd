using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GsgStudio.Tests.WelleViaRemote;
using GsgUi.Remote.FileManagement;
using WelleVia.Utils.Settings;
using Xunit;

namespace GsgStudio.Tests.GsgUiRemote
{
    [Collection(RemoteTestCollection.Name)]
    public class FileManagerWindowTests
    {
        [Fact]
        public void DoubleClickOnDotDotInThePcPanelGoesUpOneFolder()
        {
            string parent = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(parent, "sub"));
            var errors = new List<Exception>();
            ThreadExceptionEventHandler onError = (o, e) => errors.Add(e.Exception);
            Application.ThreadException += onError;
            using (var utils = new WindowTestUtils())
            {
                string saved = AppSettings.Remote.FileMgrPcPath.Value;
                AppSettings.Remote.FileMgrPcPath.Value = Path.Combine(parent, "sub");
                AppSettings.General.AutoconnectToLastUnit.Value = 0;
                try
                {
                    using (var form = new FormFileManager())
                    {
                        form.Show();
                        Application.DoEvents();
                        var list = WindowTestUtils.Find<ListView>(form, "listViewPc");
                        // As the window opens, ".." is the selected item.
                        Assert.True(list.Items[0].Selected && list.Items[0].Text == "..");
                        DoubleClick(list, list.Items[0]);
                        Assert.True(WindowTestUtils.PumpUntil(() => WindowTestUtils.Find<TextBox>(form, "textBoxPc").Text == parent + "/", 5));
                        Assert.Empty(errors);
                        Assert.Equal(0, utils.ClosedMessageBoxes);
                    }
                }
                finally
                {
                    Application.ThreadException -= onError;
                    AppSettings.Remote.FileMgrPcPath.Value = saved;
                    Directory.Delete(parent, true);
                }
            }
        }

        /// <summary>
        /// Queues a user's double-click on the item as Mono's X11 driver does: press, release, the
        /// second press as a double-click, release, all on the list's item area.
        /// </summary>
        private static void DoubleClick(ListView list, ListViewItem item)
        {
            var items = (Control)typeof(ListView).GetField("item_control", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
            Rectangle bounds = item.Bounds;
            Point at = items.PointToClient(list.PointToScreen(new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2)));
            var lParam = (IntPtr)(at.Y << 16 | at.X);
            Type xplatUi = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            MethodInfo post = xplatUi.GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null,
                new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            // WM_LBUTTONDOWN, WM_LBUTTONUP, WM_LBUTTONDBLCLK, WM_LBUTTONUP; MK_LBUTTON while pressed.
            foreach (int message in new[] { 0x201, 0x202, 0x203, 0x202 })
                post.Invoke(null, new[] { items.Handle, Enum.ToObject(msg, message), (IntPtr)(message == 0x202 ? 0 : 1), lParam });
        }
    }
}
