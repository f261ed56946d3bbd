using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TalriTiaAppControls.Controls
{
    public class WebBrowserEx : WebBrowser
    {
        /// <summary>
        /// Asks OleDraw for the normal content view of the object.
        /// </summary>
        private const uint DVASPECT_CONTENT = 1;

        [DllImport("ole32.dll", PreserveSig = false)]
        private static extern void OleDraw(
            [MarshalAs(UnmanagedType.IUnknown)] object pUnk,
            uint dwAspect,
            IntPtr hdcDraw,
            [In] ref Rectangle lprcBounds);

        protected override void WndProc(ref Message m)
        {
            /* The native browser component does not paint through the usual WinForms path,
             * so DrawToBitmap does not capture its content. On WM_PRINT the content is drawn
             * with OleDraw into an off-screen bitmap, which is then copied to the device
             * context passed in WParam.
             */

            const uint WM_PRINT = 0x0317;

            switch (m.Msg)
            {
            // WM_PRINT is handled entirely here. base.WndProc is not called, so the default print
            // behaviour is skipped.
            case (int)WM_PRINT:
                Rectangle rectangle;
                // The rectangle starts at the origin and has the control's current size. A zero
                // width or height makes the Bitmap constructor throw.
                rectangle = new Rectangle(0, 0, Width, Height);

                using (Bitmap bitmap2 = new Bitmap(rectangle.Width, rectangle.Height))
                {
                    using (Graphics graphics2 = Graphics.FromImage(bitmap2))
                    {
                        // The HDC must be released before graphics2 is disposed, and before the
                        // bitmap is used as an image.
                        IntPtr hdc = graphics2.GetHdc();
                        OleDraw(ActiveXInstance, DVASPECT_CONTENT,
                            hdc, ref rectangle);
                        graphics2.ReleaseHdc(hdc);
                    }

                    // WParam holds the target device context supplied by the sender of WM_PRINT.
                    using (Graphics graphics = Graphics.FromHdc(m.WParam))
                    {
                        graphics.DrawImage(bitmap2, Point.Empty);
                    }
                }
                break;
            default:
                base.WndProc(ref m);
                break;
            }
        }
    }
}
