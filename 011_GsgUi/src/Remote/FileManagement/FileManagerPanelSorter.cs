/*
 * Orders list rows so that entries with empty size text come first, then sorts by name within each
 * group.
 */
using System.Collections;
using System.Windows.Forms;


namespace GsgUi.Remote.FileManagement
{
    internal class FileManagerPanelSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            var itemX = (ListViewItem)x;
            var itemY = (ListViewItem)y;

            string nameX = itemX.SubItems[0].Text; 
            string nameY = itemY.SubItems[0].Text;

            string sizeX = itemX.SubItems[1].Text;
            string sizeY = itemY.SubItems[1].Text;

            bool isSizeEmptyX = string.IsNullOrEmpty(sizeX);
            bool isSizeEmptyY = string.IsNullOrEmpty(sizeY);
            // If both sizes are empty or both are set, names are compared culture-sensitively.
            // Otherwise, an empty size against "12" returns -1, so the empty row sorts first.
            if (isSizeEmptyX == isSizeEmptyY)
                return nameX.CompareTo(nameY);
            return isSizeEmptyX ? (-1) : (1);
        }
    }
}
