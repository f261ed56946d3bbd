using System.Windows.Forms;

namespace TalriTiaAppControls.Simple
{
    public class AcNumericUpDown
    {
        #region Methods

        /// <summary>
        /// Selects the whole text and then focuses the control; a null argument is ignored.
        /// Called from Enter: the control already active is not selected again, as Mono raises
        /// Enter again for it (and so without end).
        /// </summary>
        public static void SelectContent(object numeric)
        {
            var nud = (NumericUpDown) numeric;
            nud?.Select(0, nud.Text.Length);
            if (nud?.Parent?.GetContainerControl()?.ActiveControl != nud)
                nud?.Select();
        }

        #endregion
    }
}
