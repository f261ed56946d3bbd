/*
 * Holds one named group of satellites of a single GNSS as a list of unique, upper-cased names.
 * Names are validated by parsing them into a SatelliteId. Duplicates are detected
 * case-insensitively, so "g5" and "G5" count as the same satellite. Start and end PRN indices are
 * stored for callers; the list methods do not consult them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalriTiaNmea.BaseTypes;

namespace WelleVia.Editors.Scenario
{
    public class SatelliteSeries : ICloneable
    {
        private string label;
        private string keyword;
        private GnssType gnss;
        private int startIndex;
        private int endIndex;
        private List<string> satellites;

        public string Label
        {
            get { return label; }
        }

        public GnssType Gnss
        {
            get { return gnss; }      
        }

        public int StartPrnIndex
        {
            get { return startIndex; }
        }

        public int EndPrnIndex
        {
            get { return endIndex; }
        }

        public int MaxPrnIndex
        {
            get { return endIndex - startIndex + 1; }
        }

        public string Keyword
        {
            get { return keyword; }
        }

        public List<string> Satellites
        {
            get { return satellites; }
        }

        public SatelliteSeries(string label, string keyword, GnssType gnss, int startPrnIndex, int endPrnIndex)
        {
            this.label = label;
            this.keyword = keyword;
            this.gnss = gnss;
            startIndex = startPrnIndex;
            endIndex = endPrnIndex;
            satellites = new List<string>();
        }

        /// <summary>
        /// Parses a long-form satellite name and returns its PRN. An ArgumentException from parsing
        /// yields -1; other exceptions propagate.
        /// </summary>
        public int ExtractSatelliteNumber(string satelliteName)
        {
            try
            {
                SatelliteId satelliteId = new SatelliteId(satelliteName, SatelliteId.Format.LongName);
                return satelliteId.Prn;
            }
            catch (ArgumentException)
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns false and adds nothing when the name does not parse to a PRN above 0, or when it
        /// is already present in any letter case. Otherwise it stores the name upper-cased: adding
        /// "g5" stores "G5", and a later "G5" returns false.
        /// </summary>
        public bool AddSatellite(string satelliteName)
        {
            if (ExtractSatelliteNumber(satelliteName) <= 0)
            {
                return false;
            }

            bool satelliteExists = satellites.Any(s => satelliteName.Equals(s, StringComparison.InvariantCultureIgnoreCase));
            if (satelliteExists)
            {
                return false;
            }

            satellites.Add(satelliteName.ToUpperInvariant());
            return true;
        }

        private int FindSatelliteIndex(string satelliteName)
        {
            return satellites.FindIndex(s => satelliteName.Equals(s, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Removes the first case-insensitive match; an absent name is ignored.
        /// </summary>
        public void RemoveSatellite(string satelliteName)
        {
            int satelliteIndex = FindSatelliteIndex(satelliteName);
            if (satelliteIndex < 0)
            {
                return;
            }

            satellites.RemoveAt(satelliteIndex);
        }

        public bool HasSatellite(string satelliteName)
        {
            int satelliteIndex = FindSatelliteIndex(satelliteName);
            return satelliteIndex >= 0;
        }

        public void RemoveAllSatellites()
        {
            satellites.Clear();
        }

        /// <summary>
        /// Joins the names with single spaces in list order; an empty list gives an empty result.
        /// </summary>
        public string GetSatelliteString()
        {
            string result = "";
            foreach (string satelliteName in satellites)
            {
                if (result.Length > 0)
                {
                    result += ' ';
                }
                result += satelliteName;
            }

            return result;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Copies the satellite list so the clone can be edited independently.
        /// </summary>
        public SatelliteSeries Clone()
        {
            return new SatelliteSeries(label, keyword, gnss, startIndex, endIndex)
            {
                satellites = new List<string>(satellites)
            };
        }
    }
}
