using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TalriTiaAppControls.ListViewEx
{
    /// <summary>
    /// Row helpers for list views: removing rows and keeping the scroll position and selection
    /// while rows change.
    /// </summary>
    public static class ListViewItems
    {
        /// <summary>
        /// Index of the first visible row; -1 when the list is empty.
        /// </summary>
        public static int GetTopItemPosition(ListView listView)
        {
            return listView.TopItem != null ? listView.TopItem.Index : -1;
        }

        /// <summary>
        /// Scrolls back to the given first row, or to the last row when fewer rows are left.
        /// </summary>
        public static void RestoreTopItemPosition(ListView listView, int position)
        {
            if (position < 0 || !EnsureListItemIndexCorrect(listView, ref position))
            {
                return;
            }
            listView.TopItem = listView.Items[position];
        }

        /// <summary>
        /// Removes the rows from firstIndex to firstIndex + lastIndexOffset, both included; a
        /// negative offset removes nothing.
        /// </summary>
        public static void RemoveListViewItems(ListView listView, int firstIndex, int lastIndexOffset)
        {
            for (int i = firstIndex + lastIndexOffset; i >= firstIndex; i--)
            {
                listView.Items.RemoveAt(i);
            }
        }

        /// <summary>
        /// Removes the rows at the given indexes, as they are before the removal.
        /// </summary>
        public static void RemoveListViewItems(ListView listView, IEnumerable<int> indexes)
        {
            foreach (int index in indexes.OrderByDescending(i => i))
            {
                listView.Items.RemoveAt(index);
            }
        }

        public static void RemoveSelected(ListView listView)
        {
            foreach (ListViewItem item in listView.SelectedItems.Cast<ListViewItem>().ToList())
            {
                listView.Items.Remove(item);
            }
        }

        /// <summary>
        /// Moves the index into the rows, e.g. past the end to the last row; false when the list
        /// has no rows.
        /// </summary>
        public static bool EnsureListItemIndexCorrect(ListView listView, ref int index)
        {
            if (listView.Items.Count == 0)
            {
                return false;
            }
            if (index >= listView.Items.Count)
            {
                index = listView.Items.Count - 1;
            }
            if (index < 0)
            {
                index = 0;
            }
            return true;
        }

        /// <summary>
        /// Sets the row's selection and focus; a selected row is scrolled into view.
        /// </summary>
        public static void SelectItem(ListView listView, int index, bool select, bool focus)
        {
            var item = listView.Items[index];
            item.Selected = select;
            item.Focused = focus;
            if (select)
            {
                item.EnsureVisible();
            }
        }
    }
}
