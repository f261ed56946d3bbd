namespace TalriTiaAppControls.Controls
{
    public class GlobalToolTipRichTextBox : RichTextBox4
    {
        public GlobalToolTipRichTextBox()
        {
            // Read-only stops editing but the box can still take focus and selection.
            ReadOnly = true;//ideally need to set NoInput flag.
            // Registers this box as the output of the global tool tip.
            Simple.GlobalToolTip.SetTextOutput(this);
        }
    }
}
