/*
 * Builds one download task per day, starting at startTime, so zero or negative durationInDays
 * gives an empty list. Each task offers two variants of that day's broadcast navigation file from
 * the same directory, and both are saved under the short uncompressed name.
 */
using System;
using System.Collections.Generic;

namespace TortaNia.Navdata.Downloader
{
    public class DownloadTaskProviderGalileo : IDownloadTaskProvider
    {
        #region Implementation of IDownloadTaskProvider

        public List<DownloadTask> GetTaskList(DateTime startTime, int durationInDays, int durationInHours, string dstDirPath)
        {
            List<DownloadTask> list = new List<DownloadTask>();
            for (int i = 0; i < durationInDays; i++)
            {
                DateTime dt = startTime.AddDays(i);
                // Two-digit year for the short file name: 2021 gives 21 and 1998 gives 98.
                int year = dt.Year - ((dt.Year > 1999) ? 2000 : 1900);

                string dir = String.Format("ftp://serenad-public.cnes.fr/SERENAD0/FROM_NTMFV2/NAV/{0:0000}/{1:000}/", dt.Year, dt.DayOfYear);

                // Day 45 of 2021 gives "BRDC0450.21l". The first candidate downloads this name
                // with ".Z" appended and the second downloads the long gz name, and both use this
                // short name as their result.
                string epsFileName0 = String.Format("BRDC{0:000}0.{1:00}l", dt.DayOfYear, year);                        // Uncompressed (as in example)
                string epsFileName1 = String.Format("BRDC00CNS_R_{0:0000}{1:000}0000_01D_EN.rnx.gz", dt.Year, dt.DayOfYear);     // GZ archived RINEX3 (as informed)
                string resultFileName = epsFileName0;

                DownloadTask task = new DownloadTask();
                task.AddCandidate(new DownloadCandidate(dir, epsFileName0 + ".Z", dstDirPath, resultFileName, false, null));
                task.AddCandidate(new DownloadCandidate(dir, epsFileName1, dstDirPath, resultFileName, false, null));
                list.Add(task);
            }
            return list;
        }
        #endregion
    }
}
