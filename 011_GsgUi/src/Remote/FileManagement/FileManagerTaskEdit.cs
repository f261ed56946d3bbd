/*
 * Opens the first selected remote file in an editor dialog and, if the user confirms, writes the
 * edited text back. A progress dialog is shown for the opening and again for the saving. DoTask
 * decides what to do from _content: when it is null it reads the file, otherwise it writes it.
 * Initialize clears _content, so the first DoTask after it reads the file. Any stored exception is
 * shown to the user, and a VISA-type error also disconnects the panel.
 */
using System;
using System.Windows.Forms;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Translation;
using WelleVia.Exceptions;

namespace GsgUi.Remote.FileManagement
{
    internal class FileManagerTaskEdit : FileManagerTaskProgress
    {
        public FileManagerTaskEdit()
        {
            Progress.InitTopProgress(0, 0, true);
        }



        public void Edit(FileManagerPanel panel)
        {
            Initialize(panel);
            ShowProgress(CommonTranslation.Opening(), _filePath, false);
            if (GetException() == null)
            {
                FormDevFilesEditor wnd = new FormDevFilesEditor(_filePath, _content);
                // Only a Yes result saves; any other result leaves the remote file untouched.
                if (wnd.ShowDialog() == DialogResult.Yes)
                {
                    // _content is now non-null, so the next DoTask writes instead of reading.
                    _content = wnd.GetContents();
                    // Cancel is offered only while saving; the opening read shows no cancel
                    // button.
                    ShowProgress(CommonTranslation.Saving(), _filePath, true);
                    if (GetException() == null)
                        panel.Update();
                }
            }
            if (GetException() != null)
            {
                // Checks the exception from either the read or the write.
                if (ExceptionConverters.IsNiVisaException(GetException()))
                    panel.Disconnect();
                MsgBox.Error(panel.FilesView.Window.Parent, GetException());
            }
            // Reached after success and after a reported error alike, and pairs with
            // InitializeFileManager.
            Uninitialize();
        }



        protected override void OnProgressTaskCancel()
        {
            _panel.FileMgr.Cancel();
        }



        protected override void DoTask()
        {
            if (_content == null)
                _content = _panel.FileMgr.ReadString(_filePath);
            else
                _panel.FileMgr.WriteString(_filePath, _content);
        }



        private void ShowProgress(string title, string message, bool canCancel)
        {
            Progress.Text = title;
            Progress.SetMessage(message);
            Progress.EnableCancel(canCancel);
            Progress.ShowDialog();
        }



        private void Initialize(FileManagerPanel panel)
        {
            _panel = panel;
            _content = null;
            // Only the first selected file is edited.
            _filePath = panel.FilesView.GetSelectedFiles()[0].FullPath;
            InitializeFileManager(panel.FileMgr);
        }



        private void Uninitialize()
        {
            UninitializeFileManager(_panel.FileMgr);
        }



        private string _filePath;
        private string _content;
        private FileManagerPanel _panel;
    }
}
