using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TalriTiaAppControls.Controls
{
    /// <summary>
    /// RichTextBox that uses the newer rich edit control class when it is available.
    /// </summary>
    public class RichTextBox4 : RichTextBox
    {
        private const string MSFTEDIT_CLASS = "RICHEDIT50W";

        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Auto)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        /// <inheritdoc />
        protected override CreateParams CreateParams
        {
            get
            {
                var createParams = base.CreateParams;
                // Loading msftedit.dll registers the newer window class; when loading fails the
                // base class name is kept, so the control still works with the older rich edit.
                // Off Windows (Mono) there is no such library and the base class is kept too.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT && LoadLibrary("msftedit.dll") != IntPtr.Zero)
                {
                    createParams.ClassName = MSFTEDIT_CLASS;
                }

                // This runs on every handle creation; repeated LoadLibrary calls only raise the
                // module reference count.
                return createParams;
            }
        }

        public RichTextBox4()
        {
        }
    }
}
