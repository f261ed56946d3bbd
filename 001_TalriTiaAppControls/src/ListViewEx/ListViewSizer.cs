using System.Linq;
using System.Windows.Forms;

namespace TalriTiaAppControls.ListViewEx
{
    public static class ListViewSizer
    {
        /// <summary>
        /// Sets the column widths; columns given -1 share the width the others leave, e.g.
        /// {-1, 75, 75} in a 400 pixel wide list gives 250, 75, 75. The widths are applied again
        /// whenever the list is resized.
        /// </summary>
        public static void ResizeColumns(ListView listView, int[] widths)
        {
            Apply(listView, widths);
            listView.Resize += (sender, e) => Apply(listView, widths);
        }

        private static void Apply(ListView listView, int[] widths)
        {
            int count = System.Math.Min(widths.Length, listView.Columns.Count);
            int fillCount = widths.Take(count).Count(width => width < 0);
            int fixedWidth = widths.Take(count).Where(width => width >= 0).Sum();
            int fillWidth = fillCount > 0 ? System.Math.Max(0, listView.ClientSize.Width - fixedWidth) / fillCount : 0;
            for (int i = 0; i < count; i++)
            {
                listView.Columns[i].Width = widths[i] < 0 ? fillWidth : widths[i];
            }
        }
    }
}
