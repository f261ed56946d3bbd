using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TalriTiaAppControls.Controls
{
    /// <summary>
    /// Draws the side lines of the highlighted edit controls through the Windows API. Elsewhere
    /// (Mono on Linux) the calls do nothing and the controls show without highlight.
    /// </summary>
    public static class ControlHighlightUtils
    {
        public const int WM_PAINT = 0x000F;
        public const int WM_NCPAINT = 0x0085;

        private const int EM_SETMARGINS = 0x00D3;
        private const int EC_LEFTMARGIN = 0x0001;
        private const int EC_RIGHTMARGIN = 0x0002;
        private const uint RDW_INVALIDATE = 0x0001;
        private const uint RDW_FRAME = 0x0400;
        private const uint RDW_UPDATENOW = 0x0100;

        /// <summary>
        /// Three lines on each side.
        /// </summary>
        private const int LineCount = 3;

        private static readonly Color HighlightColor = SystemColors.Highlight;

        private static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern bool RedrawWindow(IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, uint flags);

        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary>
        /// Sets the left and right text margins of an edit control, in pixels, so text stays clear
        /// of the lines.
        /// </summary>
        public static void SetEditControlMargins(IntPtr handle, int margin)
        {
            if (!IsWindows)
            {
                return;
            }
            SendMessage(handle, EM_SETMARGINS, (IntPtr)(EC_LEFTMARGIN | EC_RIGHTMARGIN), (IntPtr)(margin | (margin << 16)));
        }

        /// <summary>
        /// Repaints the window with its frame, so the lines appear or go at once.
        /// </summary>
        public static void RedrawWindow(IntPtr handle)
        {
            if (!IsWindows)
            {
                return;
            }
            RedrawWindow(handle, IntPtr.Zero, IntPtr.Zero, RDW_INVALIDATE | RDW_FRAME | RDW_UPDATENOW);
        }

        /// <summary>
        /// Draws the lines at the left and right edges of the whole window, frame included.
        /// </summary>
        public static void DrawSideHighlighting(IntPtr handle, int height)
        {
            var control = Control.FromHandle(handle);
            if (!IsWindows || control == null)
            {
                return;
            }
            IntPtr dc = GetWindowDC(handle);
            try
            {
                using (var graphics = Graphics.FromHdc(dc))
                using (var pen = new Pen(HighlightColor))
                {
                    int right = control.Width - 1;
                    for (int i = 0; i < LineCount; i++)
                    {
                        graphics.DrawLine(pen, i, 0, i, height - 1);
                        graphics.DrawLine(pen, right - i, 0, right - i, height - 1);
                    }
                }
            }
            finally
            {
                ReleaseDC(handle, dc);
            }
        }
    }
}
