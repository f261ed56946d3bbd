/*
 * Commits an in-place label edit as a rename of the selected remote file within the current
 * directory. Any exception reverts the label and is shown to the user, and a VISA-type error also
 * disconnects the panel.
 */
using System;
using System.Windows.Forms;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Translation;
using WelleVia.Exceptions;
using WelleVia.Remote.FileManagement;

namespace GsgUi.Remote.FileManagement
{
    internal class FileManagerTaskRename
    {
        public void Rename(FileManagerPanel panel, LabelEditEventArgs eventArgs)
        {
            try
            {
                panel.FileMgr.ResetCanceled();
                DoRename(panel, eventArgs);
            }
            catch (Exception ex)
            {
                panel.FilesView.RenameCancel(eventArgs);
                if (ExceptionConverters.IsNiVisaException(ex))
                    panel.Disconnect();
                MsgBox.Error(panel.FilesView.Window.Parent, ex);
            }
        }



        private static void DoRename(FileManagerPanel panel, LabelEditEventArgs e)
        {
            // A null label, which the list view gives when the edit is cancelled, or a blank name
            // ends the edit without error.
            string newName = e.Label == null ? null : e.Label.Trim();
            if (string.IsNullOrEmpty(newName))
            {
                panel.FilesView.RenameCancel(e);
                return;
            }
            // A clashing name is rejected before any remote call is made.
            var itemExised = panel.FilesView.Find(newName);
            if (itemExised != null)
                throw FileOperationException.CreateFileExistsError(itemExised.Text);
            string oldFilePath = panel.FilesView.GetSelectedFiles()[0].FullPath;
            // The name is appended straight to the directory string with no separator added.
            string newFilePath = panel.FileMgr.GetCurrentDirectory() + newName;
            panel.FileMgr.Rename(oldFilePath, newFilePath);
            panel.RenameEnd(e);
            panel.Update();
        }
    }
}
