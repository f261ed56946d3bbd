using System;
using System.Collections.Generic;

namespace TortaNia.Navdata.Downloader
{
    /// <summary>
    /// MSAS messages: one daily message log per satellite.
    /// </summary>
    public class DownloadTaskProviderMsas : DownloadTaskProviderSbasBase
    {
        public DownloadTaskProviderMsas() : base(SbasSatelliteInfo.SbasSystem.Msas)
        {
        }

        /// <summary>
        /// One task per satellite and day from startTime; durationInHours is not read.
        /// </summary>
        public override List<DownloadTask> GetTaskList(DateTime startTime, int durationInDays, int durationInHours, string dstDirPath)
        {
            var list = new List<DownloadTask>();
            foreach (SbasSatelliteInfo sat in GetSatellites())
            {
                for (int i = 0; i < durationInDays; i++)
                {
                    DateTime dt = startTime.AddDays(i);
                    // Example: PRN 129 on day 45 of 2021 gives msg129_2021045.log.
                    string dir = String.Format("ftp://sbas.mlit.go.jp/pub/msas/{0:0000}/{1:000}/", dt.Year, dt.DayOfYear);
                    string fileName = String.Format("msg{0}_{1:0000}{2:000}.log", sat.PRN, dt.Year, dt.DayOfYear);
                    list.Add(new DownloadTask(dir, fileName, dstDirPath));
                }
            }
            return list;
        }
    }
}
