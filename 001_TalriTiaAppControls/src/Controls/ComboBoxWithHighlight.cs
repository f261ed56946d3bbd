using System.Windows.Forms;

namespace TalriTiaAppControls.Controls
{
    /// <summary>
    /// Combo box that draws three vertical lines at each side while it is enabled, marking it as
    /// an input like TextBoxWithHighlight.
    /// </summary>
    public class ComboBoxWithHighlight : ComboBox
    {
        /// <inheritdoc />
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);

            ControlHighlightUtils.RedrawWindow(Handle);
        }

        /// <inheritdoc />
        protected override void WndProc(ref Message m)
        {
            // The combo box paints itself first; the lines go over it.
            base.WndProc(ref m);

            if (m.Msg == ControlHighlightUtils.WM_PAINT && Enabled)
            {
                ControlHighlightUtils.DrawSideHighlighting(Handle, Height);
            }
        }
    }
}
