/*
 * Base for file-manager tasks that run with a progress form. The constructor creates the form and
 * hooks the task's end and cancel events. Subclasses pass a file manager to InitializeFileManager
 * so its progress events drive the form's bottom bar, then detach it with UninitializeFileManager.
 * When the task ends, any exception is shown on the form before it closes.
 */
using TalriTiaAppControls.Forms;
using TalriTiaAppUtilities.Common;
using WelleVia.Remote.FileManagement;
using System;

namespace GsgUi.Remote.FileManagement
{
    abstract class FileManagerTaskProgress : ThreadTask
    {
        protected readonly FormProgressTask Progress;

        protected abstract void OnProgressTaskCancel();

        
        private void OnTaskEnd(Exception ex)
        {
            if (ex != null) {
                Progress.MsgErr(ex);
            }
            this.Progress.Close();
        }

        protected FileManagerTaskProgress()
            : base()
        {
            Progress = new FormProgressTask(this);
            
            TaskEnd += OnTaskEnd;
            TaskCancel += OnProgressTaskCancel;
        }

        public FormProgressTask GetProgressForm()
        {
            return Progress;
        }

        protected virtual void OnProgressInit(int min, int max)
        {
            Progress.InitBottomProgress(min, max);
        }

        protected virtual void InitializeFileManager(FileManagerAbstract fm)
        {
            // Resets the manager's cancel state before new handlers are attached.
            fm.ResetCanceled();
            fm.ProgressInit += OnProgressInit;
            fm.ProgressChanged += Progress.SetBottomProgressValue;
        }

        protected virtual void UninitializeFileManager(FileManagerAbstract fm)
        {
            // Removes exactly the two handlers added in InitializeFileManager, so the manager
            // stops updating this form.
            fm.ProgressInit -= OnProgressInit;
            fm.ProgressChanged -= Progress.SetBottomProgressValue;
        }
    }
}
