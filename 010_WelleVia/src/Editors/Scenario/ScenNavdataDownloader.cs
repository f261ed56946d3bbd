/*
 * Runs a navigation-data download as a ThreadTask. DoTask reads the scenario parameters, collects
 * download tasks for each enabled constellation and for SBAS, and hands them to a
 * NavdataDownloader. Events from the downloader are relayed to this class's own events, and each
 * successful download advances the progress counter. Cancelling the task cancels the downloader.
 * ScenarioParameters and PathDst must be set before the task runs.
 */
using System;
using System.Collections.Generic;
using TalriTiaAppUtilities.Common;
using TortaNia.Navdata.Downloader;

namespace WelleVia.Editors.Scenario
{
    public class ScenNavdataDownloader : ThreadTask
    {
        public delegate void FileDownloadStartedEventHandler(string url);

        public delegate void FileDownloadedEventHandler(string url, string dstFullPath, bool success);

        public event FileDownloadStartedEventHandler FileDownloadStarted;
        public event FileDownloadedEventHandler FileDownloaded;

        /// <summary>
        /// Filled only after Execute returns, and cleared at the start of each run.
        /// </summary>
        public readonly List<string> DownloadedFileNames = new List<string>();

        private readonly NavdataDownloader _downloader = new NavdataDownloader();

        public ScenParamsManager ScenarioParameters;

        public string PathDst;

        /// <summary>
        /// Counts only the successful files of the current run; it is reset in DoTask.
        /// </summary>
        private int _downloadedFilesCounter = 0;

        /// <summary>
        /// Handlers are wired once per instance, so repeated runs of DoTask reuse them.
        /// </summary>
        public ScenNavdataDownloader()
        {
            _downloader.FileDownloaded += OnFileDownloaded;
            _downloader.FileDownloadStarted += OnFileDownloadStarted; 
            TaskCancel += OnCanceled;
        }

        private void OnCanceled()
        {
            _downloader.Cancel();   
        }

        protected override void DoTask()
        {
            // Rejects a zero duration or a missing destination before any task is built.
            if (ScenarioParameters.Duration.Duration == TimeSpan.Zero || PathDst == null)
            {
                throw new ArgumentException("Wrong params: scenario duration is zero or path destination isn't set");
            }

            DateTime startTime = ScenarioParameters.StartTime.Value;
            NavDatesSpan downloadNavMsgSpan = new NavDatesSpan(startTime, ScenarioParameters.Duration.Duration);
            // SBAS uses a separate span built with an extra TimeSpan.Zero argument, so its begin
            // time, day count and hour count can differ from those of the navigation-message span.
            NavDatesSpan downloadSbasMsgSpan = new NavDatesSpan(startTime, ScenarioParameters.Duration.Duration, TimeSpan.Zero);

            int navDaysSpan = downloadNavMsgSpan.FullDays;
            int navHoresSpan = downloadNavMsgSpan.FullHours;
            int sbasDaysSpan = downloadSbasMsgSpan.FullDays;
            int sbasHoresSpan = downloadSbasMsgSpan.FullHours;

            List<DownloadTask> taskList = new List<DownloadTask>();
            // Any nonzero count, including a negative one, enables the constellation.
            if (ScenarioParameters.SignalsGps.Value != 0)
            {
                taskList.AddRange(new DownloadTaskProviderGps().GetTaskList(downloadNavMsgSpan.Begin, navDaysSpan, navHoresSpan, PathDst));
            }

            if (ScenarioParameters.SignalsGlonass.Value != 0)
            {
                taskList.AddRange(new DownloadTaskProviderGlonass().GetTaskList(downloadNavMsgSpan.Begin, navDaysSpan, navHoresSpan, PathDst));
            }

            if (ScenarioParameters.SignalsGalileo.Value != 0)
            {
                taskList.AddRange(new DownloadTaskProviderGalileo().GetTaskList(downloadNavMsgSpan.Begin, navDaysSpan, navHoresSpan, PathDst));
            }

            // The three SBAS providers are all gated by the same SBAS satellite count and receive
            // the same satellite list.
            if (ScenarioParameters.SignalsSbas.SatellitesCount != 0)
            {
                var egnosProvider = new DownloadTaskProviderEgnos();
                egnosProvider.SetSbasSatellites(ScenarioParameters.SignalsSbas.SbasSatellitesList);
                taskList.AddRange(egnosProvider.GetTaskList(downloadSbasMsgSpan.Begin, sbasDaysSpan, sbasHoresSpan, PathDst));
            }

            if (ScenarioParameters.SignalsSbas.SatellitesCount != 0)
            {
                var waasProvider = new DownloadTaskProviderWaas();
                waasProvider.SetSbasSatellites(ScenarioParameters.SignalsSbas.SbasSatellitesList);
                taskList.AddRange(waasProvider.GetTaskList(downloadSbasMsgSpan.Begin, sbasDaysSpan, sbasHoresSpan, PathDst));
            }

            if (ScenarioParameters.SignalsSbas.SatellitesCount != 0)
            {
                var msasProvider = new DownloadTaskProviderMsas();
                msasProvider.SetSbasSatellites(ScenarioParameters.SignalsSbas.SbasSatellitesList);
                taskList.AddRange(msasProvider.GetTaskList(downloadSbasMsgSpan.Begin, sbasDaysSpan, sbasHoresSpan, PathDst));
            }

            // Reset before executing so that a rerun reports only its own files and progress.
            _downloadedFilesCounter = 0;
            DownloadedFileNames.Clear();

            _downloader.ResetCanceled();
            // Progress runs from 0 to the task count; failed downloads do not advance the counter.
            SetProgressRange(0, taskList.Count);
            List<string> downloadedFileNames = _downloader.Execute(taskList);
            DownloadedFileNames.AddRange(downloadedFileNames);
        }

        private void OnFileDownloadStarted(string url)
        {
            FileDownloadStarted?.Invoke(url);
        }

        /// <summary>
        /// The progress value is the running count of successes; after a success, a failure and a
        /// success it is 2.
        /// </summary>
        private void OnFileDownloaded(string url, string dstFullPath, bool success)
        {
            if (success)
            {
                _downloadedFilesCounter++;
            }

            UpdateProgress(_downloadedFilesCounter);

            FileDownloaded?.Invoke(url, dstFullPath, success);
        }
    }
}
