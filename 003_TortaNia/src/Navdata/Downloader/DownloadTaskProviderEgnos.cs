using System;
using System.Collections.Generic;

namespace TortaNia.Navdata.Downloader
{
    /// <summary>
    /// EGNOS messages from the ESA EGNOS Message Server: one hourly .ems file per satellite.
    /// </summary>
    public class DownloadTaskProviderEgnos : DownloadTaskProviderSbasBase
    {
        public DownloadTaskProviderEgnos() : base(SbasSatelliteInfo.SbasSystem.Egnos)
        {
        }

        /// <summary>
        /// One task per satellite and hour, from the hour holding startTime; durationInDays is
        /// not read, as durationInHours covers the whole span.
        /// </summary>
        public override List<DownloadTask> GetTaskList(DateTime startTime, int durationInDays, int durationInHours, string dstDirPath)
        {
            var list = new List<DownloadTask>();
            DateTime firstHour = new DateTime(startTime.Year, startTime.Month, startTime.Day, startTime.Hour, 0, 0);
            foreach (SbasSatelliteInfo sat in GetSatellites())
            {
                for (int i = 0; i < durationInHours; i++)
                {
                    DateTime dt = firstHour.AddHours(i);
                    // Example: PRN 120, 14 Feb 2021 10 h gives .../PRN120/y2021/d045/h10.ems,
                    // saved as PRN120_2021_045_h10.ems.
                    string dir = String.Format("ftp://ems.estec.esa.int/pub/PRN{0}/y{1:0000}/d{2:000}/", sat.PRN, dt.Year, dt.DayOfYear);
                    string srcFileName = String.Format("h{0:00}.ems", dt.Hour);
                    string dstFileName = String.Format("PRN{0}_{1:0000}_{2:000}_h{3:00}.ems", sat.PRN, dt.Year, dt.DayOfYear, dt.Hour);
                    list.Add(new DownloadTask(dir, srcFileName, dstDirPath, dstFileName));
                }
            }
            return list;
        }
    }
}
