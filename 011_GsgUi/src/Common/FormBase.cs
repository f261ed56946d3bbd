using System.Windows.Forms;
using TalriTiaAppUtilities.Time;
using WelleVia.Utils.Security;
using System.Drawing;

namespace GsgUi.Common
{
    /// <summary>
    /// This class should be derived from for every one of the forms because
    /// it allows polymorphism for forms. One issue is that any form using this 
    /// has to start with an empty form aka not Windows default generated form.
    /// </summary>
    public class FormBase : Form
    {
        readonly GuiUpdateDownsampler screenshotUpdateEventsDownsampler;

        private Bitmap bitmap;

        #region Constructor & Destructors

        /// <summary>
        /// Constructor creates the screenshot update downsampler and attaches
        /// the screenshot update to its event.
        /// </summary>
        FormBase()
        {
            screenshotUpdateEventsDownsampler = new GuiUpdateDownsampler(3000);
            screenshotUpdateEventsDownsampler.DownsampledUpdate += (o, e) => UpdateScreenshot();
        }

        /// <summary>
        /// Constructor throws exception if license has expired and
        /// <paramref name="checkExpired"/> is set.
        /// </summary>
        public FormBase(bool checkExpired) : this()
        {
            if (checkExpired)
                SecurityManager.ThrowIfExpired();
        }

        /// <summary>
        /// Disposes the screenshot update downsampler of this form.
        /// </summary>
        /// <param name="disposing">Applicable for derived forms.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                screenshotUpdateEventsDownsampler.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// For each instance of form we need to clone the base icon. This 
        /// method is an overridden method so we need to clone it here.
        /// </summary>
        /// <param name="e">Not used</param>
        protected override void OnLoad(System.EventArgs e)
        {
            Icon = (System.Drawing.Icon)Icon.Clone();
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Stops further snapshot attempts after the window has closed.
            screenshotUpdateEventsDownsampler.Enabled = false;

            base.OnFormClosed(e);
        }

        #endregion

        /// <summary>
        /// The returned image is the latest snapshot, which may be up to one throttling period old;
        /// the request only schedules a refresh, and the result is null until a first capture
        /// succeeds.
        /// </summary>
        public Image GetBitmap()
        {
            screenshotUpdateEventsDownsampler.SourceUpdate();
            return bitmap;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0112) // WM_SYSCOMMAND
            {
                // The low four bits of a system command value are used by the system, so they are
                // masked off before comparing with the command code.
                int WParam = (m.WParam.ToInt32() & 0xFFF0);
                if (WParam == 0xF020) // SC_MINIMIZE
                    OnBeforeMinimized();
            }
            base.WndProc(ref m);
        }

        private void OnBeforeMinimized()
        {
            screenshotUpdateEventsDownsampler.SourceUpdate();
        }

        private void UpdateScreenshot()
        {
            // A hidden or disposed form cannot be drawn, so the previous snapshot is kept.
            if (!Visible) return;
            if (IsDisposed) return;

            var screenshotAttempt = GetScreenshot();
            // A failed capture leaves the previous snapshot in place; the old bitmap is disposed
            // only once a replacement exists.
            if (screenshotAttempt != null)
            {
                if (bitmap != null)
                    bitmap.Dispose();

                bitmap = screenshotAttempt;
            }
        }

        protected virtual Bitmap GetScreenshot()
        {
            return CaptureControl(this);
        }

        private static Bitmap CaptureControl(Form form)
        {
            System.Drawing.Rectangle bounds = new System.Drawing.Rectangle(0, 0, form.Width, form.Height);

            MdiClient mdiClient = FindMdiClient(form);
            // A child of an MDI parent reports Location relative to the MdiClient, so it is
            // converted to screen coordinates to be comparable with PointToScreen below.
            Point formLocation = mdiClient != null ? mdiClient.PointToScreen(form.Location) : form.Location;
            Point bodyLocation = form.PointToScreen(Point.Empty);
            // The window's on-screen origin relative to its top-left corner gives the title bar
            // and border offset; e.g. form at (100,100), client origin at (108,131) yields offset
            // (8,31), so the crop starts there.
            Point offset = bodyLocation - (Size)formLocation;
            Rectangle contentBounds = new Rectangle(offset, form.ClientSize);

            if (bounds.Width == 0 || bounds.Height == 0)
                return null;
            if (contentBounds.Width == 0 || contentBounds.Height == 0)
                return null;

            using (Bitmap backing = new Bitmap(bounds.Width, bounds.Height))
            {
                form.DrawToBitmap(backing, bounds);
                Bitmap bitmap = new Bitmap(contentBounds.Width, contentBounds.Height);

                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // Drawing at the negative offset shifts the full-window capture so only the
                    // client area lands in the cropped bitmap.
                    g.DrawImage(backing, -contentBounds.X, -contentBounds.Y);
                }
                return bitmap;
            }
        }

        private static MdiClient FindMdiClient(Form form)
        {
            MdiClient client = null;
            if (form.MdiParent != null)
            {
                foreach (Control control in form.MdiParent.Controls)
                {
                    client = control as MdiClient;
                    if (client != null) break;
                }
            }
            return client;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.F1))
            {
                GsgUiServices.ShowHelp(this);
                // Returning true marks F1 as handled so child controls do not also process it.
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
