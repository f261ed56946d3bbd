/*
 * Copies the files selected in one panel into the current directory of another, showing progress
 * through the FileManagerTaskProgress base. Copy stores both backends, the selection and a
 * snapshot of the destination paths, then asks for confirmation. DoTask, the override that does
 * the work, reads each file whole from the source and writes it to the destination. It asks before
 * overwriting a path in the snapshot. After a successful run the destination is refreshed and the
 * source is reselected, and Uninitialize follows whether or not the user confirmed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Translation;
using WelleVia.Remote.FileManagement;
using GsgUi.Translation;


namespace GsgUi.Remote.FileManagement
{
    internal class FileManagerTaskCopy : FileManagerTaskProgress
    {
        private List<FileManagerItem> _source;
        private List<string> _existed;
        private FileManagerAbstract _fmSrc, _fmDst;

        public void Copy(FileManagerPanel src, FileManagerPanel dst)
        {
            Initialize(src, dst);

            _source = src.FilesView.GetSelectedFiles();
            // Destination paths are captured once, before copying. CheckForOverwrite compares
            // against this list only.
            _existed = dst.FilesView.GetFiles().Cast<FileManagerItem>().Select(item => item.FullPath).ToList();

            string msgTitle = GsgUiTranslation.MsgTitleConfirmCopy();
            if (MsgBox.AskYesNo(src.FilesView.Window.Parent, msgTitle, GetConfirmMsg()) == System.Windows.Forms.DialogResult.Yes)
            {
                Progress.Text = CommonTranslation.Copying();
                // The top progress runs from 0 to the file count. The third argument is true when
                // fewer than two files are selected.
                Progress.InitTopProgress(0, _source.Count, _source.Count < 2);
                Progress.ShowDialog();
                // The panels are refreshed only when GetException reports no error from the task.
                if (GetException() == null)
                {
                    dst.Update();
                    src.Select(true);
                }
            }

            Uninitialize();
        }

        protected override void OnProgressTaskCancel()
        {
            // Cancel goes to both backends. DoTask checks IsCancelled on each before every file.
            _fmSrc.Cancel();
            _fmDst.Cancel();
        }

        protected override void DoTask()
        {
            for (int i = 0; i < _source.Count; ++i)
            {
                // A source cancel breaks out of the loop and a destination cancel returns. Either
                // way, no further files start.
                if (_fmSrc.IsCancelled()) break;
                if (_fmDst.IsCancelled()) return;
                FileManagerItem itemInfo = _source[i];
                // The name is appended directly, so the destination directory must end with a
                // separator. For example, "/data/" plus "a.txt" gives "/data/a.txt".
                string dstPath = _fmDst.GetCurrentDirectory() + itemInfo.Name;
                if (CheckForOverwrite(dstPath))
                {
                    Progress.SetMessage(itemInfo.FullPath);
                    byte[] bytes = _fmSrc.ReadBytes(itemInfo.FullPath);
                    Progress.SetMessage(dstPath);
                    _fmDst.WriteBytes(dstPath, bytes);
                }
                // Progress advances for skipped files too, so a declined overwrite still counts as
                // done.
                Progress.SetTopProgressValue(i + 1);
            }
        }

        protected override void OnProgressInit(int min, int max)
        {
            base.OnProgressInit(min, max);
            // Cancel is enabled when more than one file is selected or the range is non-empty.
            Progress.EnableCancel(_source.Count > 1 || max > min);
        }

        private string GetConfirmMsg()
        {
            string msg = GsgUiTranslation.MsgTextConfirmCopy();
            msg += System.Environment.NewLine;
            // At most 10 paths are listed. The ellipsis is added from 10 files upward, so exactly
            // 10 files also shows it.
            for (int i = 0; i < _source.Count && i < 10; ++i) msg += System.Environment.NewLine + _source[i].FullPath;
            if (_source.Count >= 10) msg += System.Environment.NewLine + "...";
            return msg;
        }

        private bool CheckForOverwrite(string path)
        {
            // A path absent from the snapshot is written without asking. Otherwise the user
            // decides per file through the progress dialog.
            if (_existed.IndexOf(path) < 0) return true;
            string title = GsgUiTranslation.MsgTitleConfirmOverwrite();
            string msg = Path.GetFileName(path) + " " + GsgUiTranslation.MsgTextConfirmOverwrite();
            Progress.SetMessage(title);
            return Progress.MsgBoxYesNo(msg, title) == System.Windows.Forms.DialogResult.Yes;
        }

        private void Initialize(FileManagerPanel src, FileManagerPanel dst)
        {
            _fmSrc = src.FileMgr;
            _fmDst = dst.FileMgr;
            InitializeFileManager(_fmSrc);
            InitializeFileManager(_fmDst);
        }

        private void Uninitialize()
        {
            UninitializeFileManager(_fmSrc);
            UninitializeFileManager(_fmDst);
        }
    }
}
