/*
 * A WebView2 control that answers WM_PRINT by drawing a cached PNG snapshot of its page into the
 * device context passed in WParam. Each WM_PRINT starts an async capture into the shared stream,
 * and ScreenshotContinuation later decodes it into lastImage. So each print shows the snapshot
 * from an earlier request, and the first one falls through to the base handler.
 */
using System;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using System.Drawing;

namespace TalriTiaAppControls.Controls
{
    public class WebViewEx : WebView2
    {
        Image lastImage;
        private readonly System.IO.MemoryStream strm = new System.IO.MemoryStream();

        public WebViewEx() : base() { }

        protected override void WndProc(ref Message m)
        {
            // Until the core is initialized, no capture is possible, so every message goes to the
            // base handler.
            if (CoreWebView2 == null)
            {
                base.WndProc(ref m);
                return;
            }

            if (m.Msg == 0x0317) //WM_PRINT - Doesn't work with WebView2
            {
                // The continuation is scheduled on the UI synchronization context, so it updates
                // lastImage on the same thread as WndProc.
                CoreWebView2.CapturePreviewAsync(CoreWebView2CapturePreviewImageFormat.Png, strm)
                    .ContinueWith(ScreenshotContinuation, TaskScheduler.FromCurrentSynchronizationContext());
                if (lastImage != null)
                {
                    Rectangle r = new Rectangle(0, 0, Width, Height);
                    using (Bitmap b = new Bitmap(r.Width, r.Height))
                    using (Graphics g = Graphics.FromHdc(m.WParam))
                    {
                        g.DrawImage(lastImage, Point.Empty);
                    }
                    return;
                }
            }

            base.WndProc(ref m);
        }

        private void ScreenshotContinuation(Task t)
        {
            if (lastImage != null)
            {
                lastImage.Dispose();
                lastImage = null;
            }

            // A position above zero means the capture wrote bytes, and only those bytes are
            // decoded. A decode failure leaves lastImage null.
            if (strm.Position > 0)
            {
                try
                {
                    lastImage = Image.FromStream(new System.IO.MemoryStream(strm.ToArray(), 0, (int)strm.Position));
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Rewinding lets the next capture overwrite the stream from the start.
                    strm.Position = 0;
                }
            }
        }
    }
}
