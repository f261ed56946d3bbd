using System.Windows.Forms;

namespace TalriTiaAppControls.Controls
{
    /// <summary>
    /// Radio button that does not check itself nor uncheck its neighbours: its group
    /// (ExplicitRadioButtonGroup) decides, so buttons in one container may belong to different
    /// groups.
    /// </summary>
    public class AdvancedRadioButton : RadioButton
    {
        public AdvancedRadioButton(string text)
        {
            Text = text;
            AutoSize = true;
            AutoCheck = false;
        }
    }
}
