using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TortaNia.Navdata.Downloader
{
    /// <summary>
    /// Reusable equipment, but not a complete guide to gather tasks.
    /// It provides satellite lists for all Sbas systems with configurable <see cref="SbasSatelliteInfo.SbasSystem">Sbas system</see>.
    /// </summary>
    public abstract class DownloadTaskProviderSbasBase : IDownloadTaskProvider
    {
        /// <summary>
        /// Fixed at construction and used to filter every satellite list.
        /// </summary>
        readonly SbasSatelliteInfo.SbasSystem system;
        /// <summary>
        /// Defaults to null until SetSbasSatellites is called.
        /// </summary>
        ReadOnlyCollection<SbasSatelliteInfo> satellites;    // null when use default Sbas satellites from static list

        #region Public routines

        public DownloadTaskProviderSbasBase(SbasSatelliteInfo.SbasSystem system)
        {
            this.system = system;
        }

        /// <param name="sbasSatellites">List of Sbas satellites. SbasSatelliteInfo.System elements are used to filter satellites by the system, owned by the object.
        /// If list is empty, then it is completely ignored with default list of satellites is substituted.</param>
        public void SetSbasSatellites(ReadOnlyCollection<SbasSatelliteInfo> sbasSatellites)
        {
            // A null argument throws here; an empty list selects the static default list for the
            // system.
            if (sbasSatellites.Count == 0)
            {
                satellites = SbasSatelliteInfo.GetSbasSatellites(system);
            }
            else
            {
                List<SbasSatelliteInfo> sats = new List<SbasSatelliteInfo>();
                foreach (SbasSatelliteInfo sat in sbasSatellites)
                {
                    // Entries for other systems are dropped; if none match, the stored list is
                    // empty and is returned as is, not replaced by the defaults.
                    if (sat.System == system) sats.Add(sat);
                }
                satellites = new ReadOnlyCollection<SbasSatelliteInfo>(sats);
            }
        }
        public ReadOnlyCollection<SbasSatelliteInfo> GetSatellites()
        {
            // An empty but non-null list is returned unchanged.
            if (satellites != null) return satellites;
            return SbasSatelliteInfo.GetSbasSatellites(system);
        }
        abstract public List<DownloadTask> GetTaskList(DateTime startTime, int durationInDays, int durationInHours, string dstDirPath);
        #endregion
    }
}
