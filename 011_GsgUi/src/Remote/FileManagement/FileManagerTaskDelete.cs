/*
 * Deletes the files selected in a panel after a confirmation that lists their full paths, then
 * removes their rows and refreshes the panel. The wait cursor covers the whole operation. Any
 * exception is shown in a message box, and errors flagged by IsNiVisaException also disconnect the
 * panel.
 */
using System;
using TalriTiaAppControls.Utils;
using WelleVia.Exceptions;
using GsgUi.Translation;


namespace GsgUi.Remote.FileManagement
{
    internal class FileManagerTaskDelete
    {
        public void Delete(FileManagerPanel panel)
        {
            panel.FilesView.SetWaitCursor(true);
            try
            {
                // Clears any earlier cancel on the backend before starting.
                panel.FileMgr.ResetCanceled();
                DoDelete(panel);
            }
            catch (Exception ex)
            {
                if (ExceptionConverters.IsNiVisaException(ex)) panel.Disconnect();
                MsgBox.Error(panel.FilesView.Window.Parent, ex);
            }
            panel.FilesView.SetWaitCursor(false);
        }

        private static void DoDelete(FileManagerPanel panel)
        {
            string msg = GsgUiTranslation.MsgTextConfirmDelete();
            msg += System.Environment.NewLine;
            foreach (var item in panel.FilesView.GetSelectedFiles()) msg += System.Environment.NewLine + item.FullPath;

            string msgTitle = GsgUiTranslation.MsgTitleConfirmDelete();
            if (MsgBox.AskYesNo(panel.FilesView.Window.Parent, msgTitle, msg) != System.Windows.Forms.DialogResult.Yes) return;
            // The selection is read again after the dialog. Directories are never deleted, because
            // GetSelectedFiles skips them.
            foreach (var item in panel.FilesView.GetSelectedFiles()) panel.FileMgr.Delete(item.FullPath);
            // Rows are removed locally first, then Update re-reads the directory from the backend.
            panel.FilesView.RemoveSelected();
            panel.Update();
        }
    }
}
