using System;
using System.Collections.Generic;

namespace TortaNia.Navdata.Downloader
{
    /// <summary>
    /// WAAS messages: one daily file per satellite, named after the satellite code.
    /// </summary>
    public class DownloadTaskProviderWaas : DownloadTaskProviderSbasBase
    {
        public DownloadTaskProviderWaas() : base(SbasSatelliteInfo.SbasSystem.Waas)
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
                    // Example: code 00b7 on day 45 of 2021 gives Geo00b7_2021045.was.
                    string dir = String.Format("ftp://ftp.nstb.tc.faa.gov/pub/geo/{0:0000}/{1:000}/", dt.Year, dt.DayOfYear);
                    string fileName = String.Format("Geo{0}_{1:0000}{2:000}.was", sat.Code, dt.Year, dt.DayOfYear);
                    list.Add(new DownloadTask(dir, fileName, dstDirPath));
                }
            }
            return list;
        }
    }
}
