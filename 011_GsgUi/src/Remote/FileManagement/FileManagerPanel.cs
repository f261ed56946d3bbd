/*
 * Binds one file manager backend to a list view, a path text box and a status label, so each pane
 * of a two-pane browser can be refreshed, cleared and highlighted. Update reads the current
 * directory listing from the backend, keeps or moves the selection, then writes the path and the
 * free-space status. Any failure during Update clears the pane instead. Whether the pane is
 * selected is stored only in the path box's background colour, which IsSelected reads back.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppControls.Utils;
using WelleVia.Exceptions;
using WelleVia.Remote.FileManagement;
using WelleVia.Utils.FileHelpers;
using GsgUi.Translation;


namespace GsgUi.Remote.FileManagement
{
    internal class FileManagerPanel
    {
        private readonly TextBox _dir;
        private readonly Label _status;

        public readonly FileManagerAbstract FileMgr;
        public readonly FileManagerPanelFiles FilesView;

        public FileManagerPanel(ListView files, TextBox path, Label status, FileManagerAbstract fm)
        {
            FileMgr = fm;
            FilesView = new FileManagerPanelFiles(files);
            _dir = path;
            _status = status;
        }

        public void Select(bool select)
        {// multiple focuses not allowed => unselect both tabs after remove files + select/focus tab
            if (select) FilesView.Select();
            // Deselecting does not move focus. It only resets the path box to its parent's colour,
            // which IsSelected treats as unselected.
            _dir.BackColor = select ? Color.LightGray : _dir.Parent.BackColor;
        }

        /// <summary>
        /// LightGray doubles as the selected flag, so anything else that sets the path box colour
        /// changes this result.
        /// </summary>
        public bool IsSelected() { return _dir.BackColor == Color.LightGray; }

        public void Clear()
        {
            FilesView.Update(new List<FileManagerItem>());
            UpdateStatus(0);
            _dir.Text = string.Empty;
        }

        public void Redraw() { FilesView.Redraw(); }

        public void Disconnect()
        {
            Redraw();
            // The wait cursor is shown on the list view only while the backend disconnects. Redraw
            // first paints pending changes.
            FilesView.SetWaitCursor(true);
            FileMgr.Disconnect();
            FilesView.SetWaitCursor(false);
        }

        public void Update()
        {
            try
            {
                List<FileManagerItem> selectedFiles = FilesView.GetSelectedFiles();
                // Remembers the row index of the first selected file (GetSelectedFiles excludes
                // directories) so it can be restored after the rows are rebuilt. A value of -1
                // means there is nothing to restore.
                int selIndex = (selectedFiles.Count > 0 ? FilesView.Find(selectedFiles[0].Name).Index : (-1));
                string currPath = FileMgr.GetCurrentDirectory();

                FilesView.Update(FileMgr.ListItems(currPath));
                // If the directory is unchanged, the previous index is reselected. If it changed,
                // the row named by PathSimple.GetDirName of the old path text is selected, or the
                // first row when no such row exists.
                if (currPath.Equals(_dir.Text))
                {
                    if (selIndex >= 0) FilesView.SelectItem(selIndex);
                }
                else
                {
                    string prevDirName = PathSimple.GetDirName(_dir.Text);
                    ListViewItem prevDir = FilesView.Find(prevDirName);
                    FilesView.SelectItem(prevDir == null ? 0 : prevDir.Index);
                }

                _dir.Text = currPath;
                UpdateStatus(FileMgr.GetFreeMemoryBytes());
                Select(true);
            }
            catch (System.Exception ex)
            {
                // Exceptions flagged by IsNiVisaException also disconnect the backend before the
                // error is shown. Clear then empties the pane.
                if (ExceptionConverters.IsNiVisaException(ex)) FileMgr.Disconnect();
                MsgBox.Error(FilesView.Window, ex);
                Clear();
            }
        }

        public void RenameEnd(LabelEditEventArgs e) { FilesView.RenameEnd(e, FileMgr.GetCurrentDirectory()); }

        private void UpdateStatus(long freeMemBytes)
        {
            // Free space is shown in whole MB by integer division, so 5,000,000 bytes gives 4. The
            // count covers files only, not directories.
            _status.Text = string.Format("{0} (Mb): {1}, {2}: {3}",
                GsgUiTranslation.FileManagerFreeMem(),
                freeMemBytes / 1048576,
                GsgUiTranslation.FileManagerFiles(),
                FilesView.GetFiles().Count);
        }
    }
}
