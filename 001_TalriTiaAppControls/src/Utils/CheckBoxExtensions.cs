using System.Windows.Forms;

namespace TalriTiaAppControls.Utils
{
    public static class CheckBoxExtensions
    {
        /// <summary>
        /// A check box is active when it is both checked and enabled, so an option switched off
        /// by a disabled parent option counts as off.
        /// </summary>
        public static bool IsActive(this CheckBox checkBox)
        {
            return checkBox.Checked && checkBox.Enabled;
        }
    }
}
