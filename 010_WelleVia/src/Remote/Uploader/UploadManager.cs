/*
 * Uploads one source file to a list of devices on a worker thread and picks the uploader from the
 * file extension: .scen goes to the scenario uploader and .tgz to the firmware uploader. DoTask
 * builds the sub-task. PerformSubTask then prepares its data once, uploads it to each resource in
 * turn and relays the sub-task's events as the manager's own. Overall progress spans 100 units per
 * resource, and cancelling the manager cancels the running sub-task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TalriTiaAppUtilities.Common;

namespace WelleVia.Remote.Uploader
{
    public class UploadManager : ThreadTask
    {
        public delegate void SubTaskEndEventHandler(string rsrc, Exception e);
        public delegate void SubTaskEventHandler(string rsrc, string idn);
        public delegate void SubTaskNotEnoughFreeSpaceEventHandler(string rsrc, Int64 neededSpace, Int64 availableSpace);
        public delegate void SubTaskProgressChangedEventHandler(string rsrc, int value);

        public event SubTaskEventHandler SubTaskBegin;
        public event SubTaskEndEventHandler SubTaskEnd;
        public event SubTaskProgressChangedEventHandler SubTaskProgressChanged;
        public event SubTaskNotEnoughFreeSpaceEventHandler SubTaskNotEnoughFreeSpace;

        public string SourcePath;
        public List<string> Rsrcs;
        /// <summary>
        /// Connection timeout passed to each device upload.
        /// </summary>
        public int         Timeout;

        /// <summary>
        /// Created anew on each DoTask run; GetFiles and OnCanceled use it, so GetFiles works only
        /// after DoTask has created it.
        /// </summary>
        UploaderTask _subTask;

        public bool SelectScenarioAfterUpload { get; set; }

        public UploadManager(int timeout)
        {
            Timeout = timeout;
            base.TaskCancel += this.OnCanceled;
        }

        private void OnCanceled()
        {
            if (_subTask != null) _subTask.Cancel();
        }

        public List<String> GetFiles()
        {
            return _subTask.GetFiles();
        }

        protected override void DoTask()
        {
            // Each resource gets 100 progress units, so three resources give a range of 0 to 300.
            base.SetProgressRange(0, 100 * Rsrcs.Count);

            try
            {
                // The extension is compared in upper case, so .scen and .SCEN both match.
                string ext = Path.GetExtension(SourcePath).ToUpper() ?? string.Empty;

                if (ext.Equals(".SCEN"))
                    _subTask = new UploaderTaskScenario { SelectScenarioAfterUpload = SelectScenarioAfterUpload };
                else if (ext.Equals(".TGZ"))
                    _subTask = new UploaderTaskFirmware();
                else
                    throw new FormatException(string.Format("Unknown file type to upload: {0}", SourcePath));
            }
            catch (Exception ex)
            {
                // An unknown extension is stored on the task, and no upload starts.
                base.SetException(ex);
                return;
            }

            PerformSubTask();
        }

        private void PerformSubTask()
        {
            // Data is read from disk once here and reused for every resource.
            _subTask.Initialize(SourcePath);
            _subTask.UploadBegin += this.FireSubTaskBegin;
            _subTask.ProgressChanged += this.FireSubTaskProgressChanged;
            _subTask.NotEnoughFreeSpace += this.FireSubTaskNotEnoughFreeSpace;

            var exceptions = new List<Exception>();
            // A failure on one resource does not stop the others; the loop ends early only when
            // the task is canceled.
            for (int i = 0; i < Rsrcs.Count && base.IsNotCanceled(); ++i)
            {
                var rsrc = Rsrcs[i];

                try
                {
                    _subTask.Upload(rsrc, Timeout);
                    this.FireSubTaskEnd(rsrc, null);
                }
                catch (Exception e)
                {
                    TalriTiaAppUtilities.ObnevelLog.Log.Error(e);
                    this.FireSubTaskEnd(rsrc, e);
                    exceptions.Add(e);
                }
            }

            // Once all resources have been tried, the first failure is rethrown so the task still
            // ends in error; the others are only logged and reported through SubTaskEnd.
            if (exceptions.Count > 0)
                throw exceptions[0];
        }

        protected void FireSubTaskBegin(string rsrc, string idn)
        {
            if (this.SubTaskBegin != null)
                this.SubTaskBegin(rsrc, idn);
        }

        protected void FireSubTaskEnd(string rsrc, Exception e)
        {
            if (this.SubTaskEnd != null)
                this.SubTaskEnd(rsrc, e);
        }

        protected void FireSubTaskProgressChanged(string rsrc, int value)
        {
            if (this.SubTaskProgressChanged != null)
                this.SubTaskProgressChanged(rsrc, value);
            // Maps the per-resource percent to overall progress by the resource's position, so 40
            // percent on the second resource gives 140.
            UpdateProgress(100 * this.Rsrcs.IndexOf(rsrc) + value);
        }

        protected void FireSubTaskNotEnoughFreeSpace(string rsrc, Int64 neededSpace, Int64 availableSpace)
        {
            if (this.SubTaskNotEnoughFreeSpace != null) this.SubTaskNotEnoughFreeSpace(rsrc, neededSpace, availableSpace);
            // Lack of space on one device cancels the whole manager, so remaining resources are
            // skipped.
            Cancel();
        }
    }
}
