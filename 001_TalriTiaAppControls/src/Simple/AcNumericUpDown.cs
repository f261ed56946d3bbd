using System.Windows.Forms;

namespace TalriTiaAppControls.Simple
{
    public class AcNumericUpDown
    {
        #region Methods

        /// <summary>
        /// Selects the whole text and then focuses the control; a null argument is ignored.
        /// </summary>
        public static void SelectContent(object numeric)
        {
            var nud = (NumericUpDown) numeric;
            nud?.Select(0, nud.Text.Length);
            nud?.Select();
        }

        #endregion
    }
}
