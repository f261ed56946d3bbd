/*
 * Selects all text of a MaskedTextBox through BeginInvoke, so the selection is made after the
 * parent's message queue reaches it; a null argument is ignored.
 */
using System.Windows.Forms;

namespace TalriTiaAppControls.Simple
{
    public class AcMaskedTextBox
    {
        #region Methods
    
        public static void SelectContent(object masked, Control parent)
        {
            parent.BeginInvoke((MethodInvoker)delegate {
                if (masked != null)
                    ((MaskedTextBox) masked).SelectAll();
            });
        }

        #endregion
    }
}
