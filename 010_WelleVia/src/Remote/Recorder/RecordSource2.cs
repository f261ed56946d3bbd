/*
 * Base for sources whose Record loop runs until Stop sets stopFlag. SetState records the loop's
 * progress and raises StateChanged. The class owns the record streams in recordStreams, and
 * Dispose disposes each of them and empties the list.
 */
using System;
using System.Collections.Generic;

using TalriTiaAppUtilities.Time;

namespace WelleVia.Remote.Recorder
{
    public abstract class RecordSource2 : IDisposable
    {
        public enum AcquireState
        {
            Stopped,
            Launching,
            Running
        }

        /// <summary>
        /// SetListOfDownloadedFiles replaces this reference, so a list obtained earlier from
        /// GetListOfDownloadedFiles does not see the new files.
        /// </summary>
        private List<string> downloadedFiles = new List<string>();
        protected readonly List<IRecordStream> recordStreams = new List<IRecordStream>();

        public event Action<AcquireState> StateChanged;

        protected bool stopFlag;
        protected AcquireState acquireState;


        public abstract void Record();

        public void Stop()
        {
            stopFlag = true;
        }

        public bool IsStopped()
        {
            return stopFlag;
        }

        public List<string> GetListOfDownloadedFiles()
        {
            return downloadedFiles;
        }

        protected void ClearListOfDownloadedFiles()
        {
            downloadedFiles.Clear();
        }

        protected void SetListOfDownloadedFiles(List<string> files)
        {
            downloadedFiles = files;
        }

        /// <summary>
        /// Repeated values raise nothing: for example, going from Running to Running sends no
        /// event, while going from Running to Stopped sends one event carrying Stopped.
        /// </summary>
        protected void SetState(AcquireState newState)
        {
            if (acquireState == newState)
                return;
            acquireState = newState;

            // post new state
            if (StateChanged != null)
            {
                StateChanged(acquireState);
            }
        }

        /// <summary>
        /// The list is cleared after disposal, so a second Dispose call does nothing.
        /// </summary>
        public void Dispose()
        {
            foreach (var recordStream in recordStreams)
            {
                recordStream.Dispose();
            }
            recordStreams.Clear();
        }
    }
}
