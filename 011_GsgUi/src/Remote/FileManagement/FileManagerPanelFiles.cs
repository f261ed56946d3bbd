/*
 * Wraps a ListView that shows FileManagerItem entries. Each row carries its item in Tag, has size
 * and parameters as sub-items, and shows a folder or file icon. The constructor installs the icon
 * list and the sorter, and Update rebuilds all rows. Selection, lookup and label-edit helpers all
 * work on the same list. The file queries read the Tag objects back and drop directories.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TalriTiaAppControls.ListViewEx;
using WelleVia.Remote.FileManagement;
using GsgUi.Properties;


namespace GsgUi.Remote.FileManagement
{
    internal class FileManagerPanelFiles
    {
        private readonly ListView _listView;
        public ListView Window { get { return _listView; } }

        /// <summary>
        /// Set by RenameBegin and cleared by RenameEnd or RenameCancel.
        /// </summary>
        public bool IsRenaming { get; private set; }

        public FileManagerPanelFiles(ListView files)
        {
            _listView = files;
            _listView.SmallImageList = new ImageList();
            // Image order matters: index 0 is the folder icon and index 1 the file icon, matching
            // ImageIndex in Update.
            _listView.SmallImageList.Images.Add(Resources.icoFolder);
            _listView.SmallImageList.Images.Add(Resources.icoFileText);
            _listView.SmallImageList.ColorDepth = ColorDepth.Depth32Bit;
            // Ordering uses FileManagerPanelSorter, and RenameEnd calls Sort explicitly after a
            // rename.
            _listView.ListViewItemSorter = new FileManagerPanelSorter();
        }

        public void Select()
        {
            if (!_listView.Focused) _listView.Select();
        }

        public void Redraw() { _listView.Update(); }

        public void Update(List<FileManagerItem> items)
        {
            // Rows are replaced, not merged, so an empty list leaves no rows.
            _listView.Items.Clear();
            foreach (FileManagerItem item in items)
            {
                var lvItem = new ListViewItem { Tag = item, Text = item.Name, ImageIndex = item.IsDirectory ? 0 : 1 };
                // Sub-item order (size at index 1, parameters at index 2) is relied on by the
                // sorter and by RenameEnd.
                lvItem.SubItems.Add(item.Size);
                lvItem.SubItems.Add(item.Parameters);
                _listView.Items.Add(lvItem);
            }
        }

        public void RemoveSelected()
        {
            ListViewItems.RemoveSelected(_listView);
        }

        public ListViewItem Find(string name)
        {
            // Returns null for an empty list or when nothing matches. The search starts at row 0,
            // is not a prefix search and ignores sub-items.
            return _listView.Items.Count == 0 ? null : _listView.FindItemWithText(name, false, 0, false);
        }

        public void SelectItem(int index)
        {
            _listView.SelectedItems.Clear();
            // The old selection is cleared even for an out-of-range index, so -1 leaves nothing
            // selected.
            if (index < 0 || index >= _listView.Items.Count) return;
            _listView.Items[index].Focused = true;
            _listView.Items[index].Selected = true;
        }

        public void RenameBegin() { IsRenaming = true; }

        public void RenameEnd(LabelEditEventArgs e, string currDirPath)
        {
            // Rebuilds the Tag as a non-directory item. Its full path is the current directory
            // plus the new name, and it reuses the row's size and parameters text.
            ListViewItem item = _listView.Items[e.Item];
            item.Text = e.Label;
            item.Tag = new FileManagerItem(
                false,
                item.SubItems[1].Text,
                item.SubItems[2].Text,
                currDirPath + item.Text,
                item.Text);
            // The label was already applied above, so the edit is cancelled to stop the ListView
            // from applying it a second time. The list is then re-sorted and refocused.
            e.CancelEdit = true;
            IsRenaming = false;
            _listView.Sort();
            _listView.Select();
        }

        public void RenameCancel(LabelEditEventArgs e)
        {
            e.CancelEdit = true;
            IsRenaming = false;
            _listView.Select();
        }

        public List<FileManagerItem> GetSelectedFiles() { return GetFiles(_listView.SelectedItems); }

        public List<FileManagerItem> GetSelected()
        {
            // Unlike GetSelectedFiles, this keeps directories.
            return _listView.SelectedItems.Cast<ListViewItem>().Select(item => (FileManagerItem)item.Tag).ToList();
        }

        public List<FileManagerItem> GetFiles() { return GetFiles(_listView.Items); }

        public void SetWaitCursor(bool setWait)
        {
            _listView.Cursor = (setWait ? Cursors.WaitCursor : Cursors.Default);
        }

        private static List<FileManagerItem> GetFiles(System.Collections.IEnumerable items)
        {
            // Every row's Tag must be a FileManagerItem, because it is cast back here.
            return items.Cast<ListViewItem>()
                .Select(lvItem => (FileManagerItem)lvItem.Tag)
                .Where(fmItem => !fmItem.IsDirectory).ToList();
        }
    }
}
