/*
 * Contract for building the download tasks for a start time, a duration and a destination
 * directory.
 */
using System;
using System.Collections.Generic;

namespace TortaNia.Navdata.Downloader
{
    public interface IDownloadTaskProvider
    {
        List<DownloadTask> GetTaskList(DateTime startTime, int durationInDays, int durationInHours, string dstDirPath);
    }

}
