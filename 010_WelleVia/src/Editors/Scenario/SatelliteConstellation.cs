/*
 * Models a GNSS constellation as a PRN range plus an ordered list of SatelliteSeries, each holding
 * satellite names. Factory methods build GPS, GLONASS and Galileo constellations in two forms. In
 * the empty form, no series holds any satellites and the default keyword "Default" matches none of
 * them. In the default form, satellites are preset. AddUnlistedSatellites then normalises a
 * constellation: each id of the range keeps only its first series, and ids that no series claims
 * go to the series named by the default keyword or, failing that, to the series that holds them in
 * a reference constellation. Clone copies the series deeply.
 */
using System;
using System.Collections.Generic;
using TalriTiaNmea.BaseTypes;

namespace WelleVia.Editors.Scenario
{
    public class SatelliteConstellation : ICloneable
    {
        /// <summary>
        /// These are series labels; the Keyword constants below are the tokens matched against
        /// DefaultSeriesKeyword. For GLONASS and Galileo the two sets hold equal strings.
        /// </summary>
        public const string SvGpsBlockII = "SvGpsBlockII";
        public const string SvGpsBlockIIA = "SvGpsBlockIIA";
        public const string SvGpsBlockIIR = "SvGpsBlockIIR";
        public const string SvGpsBlockIIRM = "SvGpsBlockIIRM";        
        public const string SvGpsBlockIIF = "SvGpsBlockIIF";
        public const string SvGpsBlockIIIA = "SvGpsBlockIIIA";

        public const string SvGlonassM = "SvGlonassM";
        public const string SvGlonassK1 = "SvGlonassK1";

        public const string SvGalileoGIOVE = "SvGIOVE";
        public const string SvGalileoIOV = "SvIOV";

        public const string KeywordSvGpsBlockII = "SvBlockII";
        public const string KeywordSvGpsBlockIIA = "SvBlockIIA";
        public const string KeywordSvGpsBlockIIR = "SvBlockIIR";
        public const string KeywordSvGpsBlockIIRM = "SvBlockIIR-M";
        public const string KeywordSvGpsBlockIIF = "SvBlockIIF";
        public const string KeywordSvGpsBlockIIIA = "SvBlockIIIA";

        public const string KeywordSvGlonassM = "SvGlonassM";
        public const string KeywordSvGlonassK1 = "SvGlonassK1";

        public const string KeywordSvGalileoGIOVE = "SvGIOVE";
        public const string KeywordSvGalileoIOV = "SvIOV";

        /// <summary>
        /// Matches no series keyword, so empty constellations place unlisted satellites through the
        /// reference constellation in AddUnlistedSatellites.
        /// </summary>
        public const string KeywordDefault = "Default";

        private string label;
        private GnssType gnss;
        private int startPrnIndex;
        private int endPrnIndex;
        /// <summary>
        /// Keyword (not label) of the series that receives unclaimed satellites in
        /// AddUnlistedSatellites.
        /// </summary>
        private string defaultSeriesKeyword;
        private List<SatelliteSeries> series;

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Deep copy: each series is cloned, so edits to the copy's series or their satellite lists
        /// leave this instance unchanged.
        /// </summary>
        public SatelliteConstellation Clone()
        {
            SatelliteConstellation newConstellation = new SatelliteConstellation(label, gnss, startPrnIndex, endPrnIndex, defaultSeriesKeyword);
            newConstellation.series = new List<SatelliteSeries>();

            series.ForEach(item => newConstellation.series.Add(item.Clone()));

            return newConstellation;
        }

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
            get { return startPrnIndex; }
        }

        public int EndPrnIndex
        {
            get { return endPrnIndex; }
        }

        /// <summary>
        /// Number of PRNs in the inclusive range; for example, 65..88 gives 24 for GLONASS.
        /// </summary>
        public int MaxIndex
        {
            get { return endPrnIndex - startPrnIndex + 1; }
        }

        public string DefaultSeriesKeyword
        {
            get { return defaultSeriesKeyword; }
            set { defaultSeriesKeyword = value; }
        }

        /// <summary>
        /// Returns the live list, so changes made through it affect this constellation directly.
        /// </summary>
        public List<SatelliteSeries> Series
        {
            get { return series; }
        }

        public SatelliteConstellation(string label, GnssType gnss, int startPrnIndex, int endPrnIndex, string defaultSeriesKeyword)
        {
            this.label = label;
            this.gnss = gnss;
            this.startPrnIndex = startPrnIndex;
            this.endPrnIndex = endPrnIndex;
            this.defaultSeriesKeyword = defaultSeriesKeyword;

            series = new List<SatelliteSeries>();
        }

        /// <summary>
        /// Creates a series bound to this constellation's system and PRN range. A single argument
        /// "ALL" fills it with SatelliteId names for every index of the range. Otherwise each name
        /// goes through SatelliteSeries.AddSatellite, which drops unparsable and duplicate names.
        /// Passing no names leaves the series empty.
        /// </summary>
        public void AddSatelliteSeries(string label, string keyword, params string[] satellites)
        {
            SatelliteSeries satelliteSeries = new SatelliteSeries(label, keyword, gnss, startPrnIndex, endPrnIndex);
            if (satellites.Length == 1 && satellites[0] == "ALL")
            {
                // Numbering starts at 1 rather than startPrnIndex, so GLONASS with 65..88 requests
                // ids 1..24.
                for (int i = 1; i <= endPrnIndex - startPrnIndex + 1; i++)
                {
                    satelliteSeries.AddSatellite(new SatelliteId(gnss, i).ToString());
                }
            }
            else
            {
                foreach (string satellite in satellites)
                {
                    satelliteSeries.AddSatellite(satellite);
                }
            }
            series.Add(satelliteSeries);
        }

        /// <summary>
        /// Adds a copy of the given series, so later edits to etalonSeries do not reach this
        /// constellation. The clone already holds the same names, and AddSatellite rejects the
        /// repeats.
        /// </summary>
        public void AddSatelliteSeries(SatelliteSeries etalonSeries)
        {
            SatelliteSeries satelliteSeries = etalonSeries.Clone();
            foreach (string satellite in etalonSeries.Satellites)
            {
                satelliteSeries.AddSatellite(satellite);
            }

            series.Add(satelliteSeries);
        }

        /// <summary>
        /// Returns the first series whose label matches exactly (case-sensitive), or null when none
        /// does.
        /// </summary>
        public SatelliteSeries GetSatelliteSeries(string label)
        {
            return series.Find(s => s.Label == label);
        }

        /// <summary>
        /// Replaces the first series with the same label by the given object itself, not a copy. If
        /// no label matches, the list is left unchanged.
        /// </summary>
        public void SetSatelliteSeries(SatelliteSeries series)
        {
            for (int i = 0; i < this.series.Count; i++)
            {
                if (this.series[i].Label != series.Label)
                {
                    continue;
                }

                this.series[i] = series;
                break;
            }
        }

        /// <summary>
        /// defaultConstellation is consulted only when this constellation has no series whose
        /// keyword equals the default keyword.
        /// </summary>
        public void AddUnlistedSatellites(SatelliteConstellation defaultConstellation)
        {
            // Starts with every id of the range; entries are struck off as series are found to
            // contain them.
            List<string> unlistedSatellites = new List<string>();

            for (int i = 1; i <= endPrnIndex - startPrnIndex + 1; i++)
            {
                unlistedSatellites.Add(new SatelliteId(gnss, i).ToString());
            }

            // Holds ids already claimed by an earlier series; a later series holding the same id
            // loses it. For example, if SvGpsBlockIIA and SvGpsBlockIIR both list G4 (in any
            // letter case), G4 stays only in the one that comes first in the list.
            List<string> doubleAddedSatellites = new List<string>();

            foreach (SatelliteSeries satelliteSeries in series)
            {
                // Removals are gathered and applied after the inner loop because a List cannot be
                // modified while it is being enumerated.
                List<string> removeList = new List<string>();
                foreach (string satelliteName in satelliteSeries.Satellites)
                {
                    if (doubleAddedSatellites.Exists(s => s.Equals(satelliteName, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        removeList.Add(satelliteName);
                        continue;
                    }

                    // Names outside the range list are neither struck off nor recorded, so they
                    // stay in their series.
                    if (!unlistedSatellites.Exists(s => s.Equals(satelliteName, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        continue;
                    }

                    unlistedSatellites.Remove(satelliteName);
                    doubleAddedSatellites.Add(satelliteName);
                }

                foreach (string satelliteName in removeList)
                {
                    satelliteSeries.RemoveSatellite(satelliteName);
                }
            }

            // The default series is matched by keyword. For example, the default GPS constellation
            // uses SvBlockIIR, so every unclaimed GPS id goes to the SvGpsBlockIIR series.
            SatelliteSeries defaultSeries = series.Find(s => s.Keyword == defaultSeriesKeyword);
            if (defaultSeries != null)
            {
                foreach (string satelliteName in unlistedSatellites)
                {
                    defaultSeries.AddSatellite(satelliteName);
                }
            }
            else
            {
                // With no default series, each leftover id goes to the series here that has the
                // same label as the series holding it in defaultConstellation. Ids the reference
                // does not list, or whose label is absent here, stay unassigned.
                foreach (string satelliteName in unlistedSatellites)
                {
                    SatelliteSeries defaultConstellationSeries = defaultConstellation.FindSeriesBySatelliteName(satelliteName);
                    if (defaultConstellationSeries == null)
                    {
                        continue;
                    }

                    SatelliteSeries neededSeries = series.Find(s => s.Label == defaultConstellationSeries.Label);
                    if (neededSeries == null)
                    {
                        continue;
                    }

                    neededSeries.AddSatellite(satelliteName);
                }
            }
        }

        /// <summary>
        /// Returns the first series in list order that holds the name, compared case-insensitively,
        /// or null if none does.
        /// </summary>
        public SatelliteSeries FindSeriesBySatelliteName(string satelliteName)
        {
            foreach (SatelliteSeries serie in series)
            {
                if (serie.HasSatellite(satelliteName))
                {
                    return serie;
                }
            }

            return null;
        }

        /// <summary>
        /// Ties keep the earliest series because the comparison is strict. The winner is fetched
        /// again by label, so with duplicate labels the first series carrying that label is
        /// returned. If every series is empty, none is picked and the lookup runs with
        /// string.Empty.
        /// </summary>
        public SatelliteSeries GetSeriesWithMaxSatelliteNumber()
        {
            int currentMaxSatellites = 0;
            string currentMaxSatellitesSeriesLabel = string.Empty;

            foreach (SatelliteSeries satelliteSeries in series)
            {
                if (satelliteSeries.Satellites.Count <= currentMaxSatellites)
                {
                    continue;
                }

                currentMaxSatellites = satelliteSeries.Satellites.Count;
                currentMaxSatellitesSeriesLabel = satelliteSeries.Label;
            }

            return GetSatelliteSeries(currentMaxSatellitesSeriesLabel);
        }

        /// <summary>
        /// Six GPS series over PRNs 1..32, with no satellites assigned.
        /// </summary>
        public static SatelliteConstellation CreateEmptyGpsConstellation()
        {
            SatelliteConstellation constellation = new SatelliteConstellation("GPS", GnssType.Gps, 1, 32, KeywordDefault);
            constellation.AddSatelliteSeries(SvGpsBlockII, KeywordSvGpsBlockII);
            constellation.AddSatelliteSeries(SvGpsBlockIIA, KeywordSvGpsBlockIIA);
            constellation.AddSatelliteSeries(SvGpsBlockIIR, KeywordSvGpsBlockIIR);
            constellation.AddSatelliteSeries(SvGpsBlockIIRM, KeywordSvGpsBlockIIRM);
            constellation.AddSatelliteSeries(SvGpsBlockIIF, KeywordSvGpsBlockIIF);
            constellation.AddSatelliteSeries(SvGpsBlockIIIA, KeywordSvGpsBlockIIIA);

            return constellation;
        }

        /// <summary>
        /// Preset GPS assignment: IIA, IIR, IIR-M and IIF hold 3, 12, 7 and 10 ids, naming each of
        /// G1..G32 exactly once. II and IIIA start empty.
        /// </summary>
        public static SatelliteConstellation CreateDefaultGpsConstellation()
        {
            SatelliteConstellation constellation = new SatelliteConstellation("GPS", GnssType.Gps, 1, 32, KeywordSvGpsBlockIIR);
            constellation.AddSatelliteSeries(SvGpsBlockII, KeywordSvGpsBlockII);            
            constellation.AddSatelliteSeries(SvGpsBlockIIA, KeywordSvGpsBlockIIA, "G4", "G10", "G32");
            constellation.AddSatelliteSeries(SvGpsBlockIIR, KeywordSvGpsBlockIIR, "G2", "G11", "G13", "G14", "G16", "G18", "G19", "G20", "G21", "G22", "G23", "G28");
            constellation.AddSatelliteSeries(SvGpsBlockIIRM, KeywordSvGpsBlockIIRM, "G5", "G7", "G12", "G15", "G17", "G29", "G31");
            constellation.AddSatelliteSeries(SvGpsBlockIIF, KeywordSvGpsBlockIIF, "G1", "G3", "G6", "G8", "G9", "G24", "G25", "G26", "G27", "G30");
            constellation.AddSatelliteSeries(SvGpsBlockIIIA, KeywordSvGpsBlockIIIA);

            return constellation;
        }

        public static SatelliteConstellation CreateEmptyGlonassConstellation()
        {
            // GLONASS spans PRN indices 65..88 (24 satellites); both series start empty.
            SatelliteConstellation constellation = new SatelliteConstellation("GLONASS", GnssType.Glonass, 65, 88, KeywordDefault);
            constellation.AddSatelliteSeries(SvGlonassM, KeywordSvGlonassM);
            constellation.AddSatelliteSeries(SvGlonassK1, KeywordSvGlonassK1);

            return constellation;
        }

        public static SatelliteConstellation CreateDefaultGlonassConstellation()
        {
            // The default keyword SvGlonassM equals the series keyword, so that series is the
            // default one; it receives every id through "ALL".
            SatelliteConstellation constellation = new SatelliteConstellation("GLONASS", GnssType.Glonass, 65, 88, SvGlonassM);
            constellation.AddSatelliteSeries(SvGlonassM, KeywordSvGlonassM, "ALL");
            constellation.AddSatelliteSeries(SvGlonassK1, KeywordSvGlonassK1);

            return constellation;
        }

        public static SatelliteConstellation CreateEmptyGalileoConstellation()
        {
            SatelliteConstellation constellation = new SatelliteConstellation("GALILEO", GnssType.Galileo, 1, 32, KeywordDefault);
            constellation.AddSatelliteSeries(SvGalileoGIOVE, KeywordSvGalileoGIOVE);
            constellation.AddSatelliteSeries(SvGalileoIOV, KeywordSvGalileoIOV);

            return constellation;
        }

        public static SatelliteConstellation CreateDefaultGalileoConstellation()
        {
            // SvGIOVE is both the label and the keyword, so the GIOVE series, filled through
            // "ALL", is the default one.
            SatelliteConstellation constellation = new SatelliteConstellation("GALILEO", GnssType.Galileo, 1, 32, SvGalileoGIOVE);
            constellation.AddSatelliteSeries(SvGalileoGIOVE, KeywordSvGalileoGIOVE, "ALL");
            constellation.AddSatelliteSeries(SvGalileoIOV, KeywordSvGalileoIOV);

            return constellation;
        }
    }
}
