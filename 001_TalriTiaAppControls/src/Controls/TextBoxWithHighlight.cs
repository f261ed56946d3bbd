using System;
using System.Windows.Forms;

namespace TalriTiaAppControls.Controls
{
    /// <summary>
    /// Differs from the standard TextBox control because it draws three vertical 
    /// lines at each side. This may alert user of some weired behavior.
    /// </summary>
    public class TextBoxWithHighlight : TextBox
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public TextBoxWithHighlight()
        {
        }

        /// <inheritdoc />
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Reserves a two-pixel margin on each side for the highlight lines.
            ControlHighlightUtils.SetEditControlMargins(Handle, 2);
        }

        /// <inheritdoc />
        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);

            // Forces a repaint so the highlight appears or disappears with the new state.
            ControlHighlightUtils.RedrawWindow(Handle);
        }

        /// <inheritdoc />
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            ControlHighlightUtils.RedrawWindow(Handle);
        }

        /// <inheritdoc />
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // The highlight height follows the control height, so it must be redrawn on resize.
            ControlHighlightUtils.RedrawWindow(Handle);
        }

        /// <inheritdoc />
        protected override void WndProc(ref Message m)
        {
            // The base handler runs first so the system frame is painted before the highlight goes
            // over it.
            base.WndProc(ref m);

            //Let system print text and other before we start the custom drawing.
            if (m.Msg == ControlHighlightUtils.WM_NCPAINT)
            {
                // The highlight is drawn only while the box is editable and enabled.
                if (!ReadOnly && Enabled)
                {
                    ControlHighlightUtils.DrawSideHighlighting(Handle, Height);
                }
            }
        }
    }
}
