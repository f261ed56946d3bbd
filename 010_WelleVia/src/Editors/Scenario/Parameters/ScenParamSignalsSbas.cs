/*
 * Holds the SBAS satellite selection, which is either a fixed count up to MaxCount or an explicit
 * list of known satellites, and converts it to and from text. The private type field decides
 * whether fixedCount or sbasSatellitesList is live. SatellitesCount and the list setter switch the
 * mode and reset the other side. StringToValue starts by resetting to a count of zero and returns
 * to that state on every error, so a failed parse never leaves a partial list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TalriTiaAppUtilities.ObnevelLog;
using TortaNia.Navdata.Downloader;

namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamSignalsSbas : ScenParam
    {
        public const int MaxCount = 3;

        private ScenSbasSatellites type = ScenSbasSatellites.FixedCount;
        private int fixedCount = 0;
        private List<TortaNia.Navdata.Downloader.SbasSatelliteInfo> sbasSatellitesList = new List<TortaNia.Navdata.Downloader.SbasSatelliteInfo>();

        /// <summary>
        /// Reads the fixed count in count mode and the list size in list mode. Setting it always
        /// switches to count mode, clears the list and maps anything outside 0..MaxCount to 0, so 5
        /// or -1 give 0.
        /// </summary>
        public int SatellitesCount
        {
            get { return type == ScenSbasSatellites.FixedCount ? fixedCount : sbasSatellitesList.Count; }
            set
            {
                type = ScenSbasSatellites.FixedCount;
                fixedCount = value < 0 || value > MaxCount ? 0 : value;
                sbasSatellitesList.Clear();
            }
        }

        /// <summary>
        /// The getter wraps the live list without copying, so it reflects later changes. Setting an
        /// empty collection falls back to count mode with 0; otherwise the items are copied into a
        /// new list and list mode is selected.
        /// </summary>
        public ReadOnlyCollection<SbasSatelliteInfo> SbasSatellitesList
        {
            get { return new ReadOnlyCollection<SbasSatelliteInfo>(sbasSatellitesList); }
            set
            {
                if (value.Count == 0)
                {
                    SatellitesCount = 0;
                    return;
                }
                sbasSatellitesList = new List<SbasSatelliteInfo>(value);
                type = ScenSbasSatellites.SatellitesList;
            }
        }

        public ScenSbasSatellites Type => type;

        public ScenParamSignalsSbas() : base("SBASSatellites") {}

        public void Initialize() => SatellitesCount = 0;

        public override bool StringToValue(string strValue)
        {
            Initialize();
            strValue = strValue.Trim();
            if (String.IsNullOrEmpty(strValue))
            {
                Log.Error("Empty value of \"SBASSatellites\" line");
                return false;
            }
            if (String.Compare(strValue, "Off", StringComparison.OrdinalIgnoreCase) == 0)
            {
                SatellitesCount = 0;
                return true;
            }
            //Если передано число
            int value = 0;
            // A plain number up to MaxCount selects count mode, and a negative number ends up as 0
            // through the SatellitesCount setter. A larger number falls through and is read as a
            // one-item satellite list.
            if (TalriTiaAppUtilities.Converters.IntConverter.TryParse(strValue, ref value) && fixedCount >= 0 && value <= MaxCount)
            {
                SatellitesCount = value;
                return true;
            }
            //Если передан список по одному
            var satellitesList = strValue.Split(',');
            if (satellitesList.Length > MaxCount)
            {
                Log.Error(
                    $"More then {MaxCount} fields found in the comma delimeted list in \"SBASSatellites\" line");
                    Initialize();
                    return false;
            }
            foreach (var satellite in satellitesList)
            {
                string prnString = satellite.Trim();
                if (String.IsNullOrEmpty(prnString))
                {
                    Log.Error("Empty value of field in the comma delimeted list in \"SBASSatellites\" line");
                    Initialize();
                    return false;
                }
                // An optional leading S or s is dropped, so "S120" and "120" name the same PRN.
                if (prnString[0] == 'S' || prnString[0] == 's')
                    prnString = prnString.Substring(1);
                int prn = 0;
                if (!TalriTiaAppUtilities.Converters.IntConverter.TryParse(prnString, ref prn))
                {
                    Log.Error("Incorrect satellite name in the comma delimeted list in \"SBASSatellites\" line");
                    Initialize();
                    return false;
                }
                bool isOk = false;
                // The PRN must appear in the known SBAS list and must not already be selected. The
                // matching known entry object is stored, not a new one.
                foreach (var sbasSatellite in SbasSatelliteInfo.GetSbasSatellites())
                {
                    if (sbasSatellite.PRN == prn)
                    {
                        if (sbasSatellitesList.Find(s => s.PRN == prn) != null)
                        {
                            Log.Error("Duplicated satellite in the comma delimeted list in \"SBASSatellites\" line");
                            Initialize();
                            return false;
                        }
                        sbasSatellitesList.Add(sbasSatellite);
                        isOk = true;
                        break;
                    }
                }
                if (!isOk)
                {
                    Log.Error("Incorrect satellite name in the comma delimeted list in \"SBASSatellites\" line");
                    Initialize();
                    return false;
                }
            }
            type = ScenSbasSatellites.SatellitesList;
            return true;
        }

        public override string ValueToString()
        {
            // List mode writes each satellite's name, joined by commas with no spaces.
            if (type == ScenSbasSatellites.FixedCount) return TalriTiaAppUtilities.Converters.IntConverter.ToString(fixedCount);
            string str = "";
            foreach (SbasSatelliteInfo sat in sbasSatellitesList)
            {
                if (!string.IsNullOrEmpty(str)) str += ",";
                str += sat.GetSatelliteName();
            }
            return str;
        }
    }
}
