/*
 * Produces two tasks per day, so durationInDays days give twice that many tasks and zero gives
 * none. The first task lists ephemeris candidates: compressed and uncompressed files on the first
 * host, then several name variants on a second host. The second task lists almanac files for the
 * same day. Compressed first-host candidates keep the short uncompressed name as their result
 * file.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace TortaNia.Navdata.Downloader
{
    public class DownloadTaskProviderGlonass : IDownloadTaskProvider
    {
        #region Implementation of IDownloadTaskProvider

        public List<DownloadTask> GetTaskList(DateTime startTime, int durationInDays, int durationInHours, string dstDirPath)
        {
            var list = new List<DownloadTask>();
            for (int i = 0; i < durationInDays; i++)
            {
                DateTime dt = startTime.AddDays(i);
                // The two-digit year fills both the file extension and the first host's
                // subdirectory, so day 45 of 2021 yields "brdc0450.21g" in a path ending
                // "/2021/045/21g/".
                int shortYear = dt.Year - ((dt.Year > 1999) ? 2000 : 1900);

                DownloadTask task = new DownloadTask();
                string epsFileName = String.Format("brdc{0:000}0.{1:00}g", dt.DayOfYear, shortYear);
                string dir = String.Format("ftp://gdc.cddis.eosdis.nasa.gov/pub/glonass/data/daily/{0}/{1:000}/{2:00}g/", dt.Year, dt.DayOfYear, shortYear);
                // One credentials object is shared by the three first-host candidates, and every
                // second-host candidate gets null instead.
                NetworkCredential credentials = new NetworkCredential("anonymous", "navdata@mail.example");

                DownloadCandidate zFileCandidate = new DownloadCandidate(dir, epsFileName + ".Z", dstDirPath, epsFileName, true, credentials);
                DownloadCandidate gzFileCandidate = new DownloadCandidate(dir, epsFileName + ".gz", dstDirPath, epsFileName, true, credentials);

                // Priority inversion at 30.11.2020 + NavData
                if (dt.Date < new DateTime(2020, 11, 30, 0, 0, 0))    // After this date file has been changed to GZ format
                {
                    // Days before the cutoff add ".Z" ahead of ".gz". Both candidates are always
                    // added and only their order changes.
                    task.AddCandidate(zFileCandidate);
                    task.AddCandidate(gzFileCandidate);
                }
                else
                {
                    // From the cutoff day on, ".gz" is added first.
                    task.AddCandidate(gzFileCandidate);
                    task.AddCandidate(zFileCandidate);
                }

                DownloadCandidate uncompressedCandidate = new DownloadCandidate(dir, epsFileName, dstDirPath, "", true, credentials);
                task.AddCandidate(uncompressedCandidate);

                string dir2 = String.Format("ftp://ftp.glonass-iac.ru/MCC/BRDC/{0}/", dt.Year);
                // The second host's directory depends only on the year. The candidates below
                // differ only in prefix and letter case of the same day-and-year pattern, for
                // example "MCCT0450.21G" for day 45 of 2021.
                DownloadCandidate hardwareCandidate = new DownloadCandidate(dir2, String.Format("MCCT{0:000}0.{1:00}G", dt.DayOfYear, shortYear), dstDirPath, "", false, null);
                task.AddCandidate(hardwareCandidate);

                DownloadCandidate iscCandidate = new DownloadCandidate(dir2, String.Format("brdc{0:000}0.{1:00}g", dt.DayOfYear, shortYear), dstDirPath, "", false, null);
                task.AddCandidate(iscCandidate);

                DownloadCandidate iscCandidate2 = new DownloadCandidate(dir2, String.Format("BRDC{0:000}0.{1:00}G", dt.DayOfYear, shortYear), dstDirPath, "", false, null);
                task.AddCandidate(iscCandidate2);

                DownloadCandidate iscCandidate3 = new DownloadCandidate(dir2, String.Format("MCCK{0:000}0.{1:00}G", dt.DayOfYear, shortYear), dstDirPath, "", false, null);
                task.AddCandidate(iscCandidate3);

                DownloadCandidate iscCandidate4 = new DownloadCandidate(dir2, String.Format("mcck{0:000}0.{1:00}G", dt.DayOfYear, shortYear), dstDirPath, "", false, null);
                task.AddCandidate(iscCandidate4);

                DownloadCandidate iscCandidate5 = new DownloadCandidate(dir2, String.Format("mcck{0:000}0.{1:00}g", dt.DayOfYear, shortYear), dstDirPath, "", false, null);
                task.AddCandidate(iscCandidate5);

                list.Add(task);

                // Almanac
                DownloadTask task2 = new DownloadTask();
                // Almanac names use year, month and day, so day 14 of month 2 in 2021 gives
                // "MCCT_210214.agl", plus two other prefixes with the same pattern.
                string dir3 = String.Format("ftp://ftp.glonass-iac.ru/MCC/ALMANAC/{0}/", dt.Year);
                DownloadCandidate agCandidate1 = new DownloadCandidate(dir3, String.Format("MCCT_{0:00}{1:00}{2:00}.agl", shortYear, dt.Month, dt.Day), dstDirPath, "", false, null);
                task2.AddCandidate(agCandidate1);

                DownloadCandidate agCandidate2 = new DownloadCandidate(dir3, String.Format("Topcon_{0:00}{1:00}{2:00}.agl", shortYear, dt.Month, dt.Day), dstDirPath, "", false, null);
                task2.AddCandidate(agCandidate2);

                DownloadCandidate agCandidate3 = new DownloadCandidate(dir3, String.Format("gg-24_{0:00}{1:00}{2:00}.agl", shortYear, dt.Month, dt.Day), dstDirPath, "", false, null);
                task2.AddCandidate(agCandidate3);

                // Each almanac task is added right after its day's ephemeris task, so the list
                // alternates ephemeris and almanac for each day.
                list.Add(task2);
            }
            return list;
        }
        #endregion
    }
}
