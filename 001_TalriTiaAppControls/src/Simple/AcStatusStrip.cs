/*
 * Widens a ToolStripProgressBar to fill the space the other items of a StatusStrip leave free.
 */
using System.Windows.Forms;

namespace TalriTiaAppControls.Simple
{
    public class AcStatusStrip
    {
        #region Methods

        public static void StretchProgress(StatusStrip st, ToolStripProgressBar pb)
        {
            int totalWidth = 0;
            foreach (ToolStripItem i in st.Items) {
                totalWidth += i.Width;
            }
            // Evaluates to -5 with a sizing grip and 10 without.
            int offsetX = st.SizingGrip ? 5-10 : 10;
            pb.AutoSize = false;
            // totalWidth already includes the bar, so its width is added back. Example: display
            // width 500, items 300 including a 100-wide bar, grip on: 500 - 300 + 100 - 5 = 295.
            pb.Width = st.DisplayRectangle.Width - totalWidth + pb.Width + offsetX;
        }

        #endregion
    }
}
