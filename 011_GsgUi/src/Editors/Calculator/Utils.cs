/*
 * Shared helper that writes "N/A" into every TextBox among the given controls. Other control types
 * and null entries are skipped, and a call with no controls does nothing.
 */
using System.Windows.Forms;

namespace GsgUi.Editors.Calculator
{
    static class Utils
    {
        public const string UnrepresentableTimeStr = "N/A";

        public static void SetTimeNotAvailableInControls(params Control[] controls)
        {
            foreach (var ctrl in controls)
            {
                var txt = ctrl as TextBox;
                if (txt != null)
                {
                    txt.Text = UnrepresentableTimeStr;
                }
            }
        }
    }
}
