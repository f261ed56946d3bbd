/*
 * Reads and writes a two-token target: the word SYSTEM followed by a constellation name, which is
 * mapped to a GnssType through a fixed table of full and short names. Parsing works on a local
 * copy of the index, so the caller's position moves only when both tokens match. Formatting looks
 * the type up in the same table and writes its full name.
 */
using System;
using System.Collections.Generic;
using TalriTiaNmea.BaseTypes;

namespace WelleVia.Editors.Events
{
    /// <summary>
    /// Definition of a composed GSG event parameter that stores a satellite system.
    /// The paramter is written in the format keyword identifier,
    /// where keyword is always 'SYSTEM'.
    /// For example, SYSTEM GPS.
    /// </summary>
    public class GsgEventParamSatelliteSystem : GsgEventParam
    {
        /// <summary>
        /// Pairs one GnssType with the names accepted for it; the first name is the full one, and
        /// ToStringImpl writes only that one.
        /// </summary>
        private class SatelliteSystemKeywordDefinition
        {
            public GnssType gnssType;
            public List<string> names;

            public SatelliteSystemKeywordDefinition(GnssType gnssType, string fullName,
                                                    string shortName = "")
            {
                this.gnssType = gnssType;
                names = new List<string>();
                names.Add(fullName);
                if (!string.IsNullOrEmpty(shortName))
                    names.Add(shortName);
            }
        }

        private GsgEventParamKeyword systemKeyword = new GsgEventParamKeyword("SYSTEM");

        private GnssType gnssType = GnssType.Unknown;

        /// <summary>
        /// Every name in this table is distinct, so at most one entry can match a token.
        /// GnssType.Unknown has no entry.
        /// </summary>
        private static SatelliteSystemKeywordDefinition[] definitions =
        {
            new SatelliteSystemKeywordDefinition(GnssType.Gps,     "GPS"),
            new SatelliteSystemKeywordDefinition(GnssType.Glonass, "GLONASS", "GLO"),
            new SatelliteSystemKeywordDefinition(GnssType.Galileo, "GALILEO", "GAL"),
            new SatelliteSystemKeywordDefinition(GnssType.Beidou,  "BEIDOU",  "BDS"),
            new SatelliteSystemKeywordDefinition(GnssType.Qzss,    "QZSS"),
            new SatelliteSystemKeywordDefinition(GnssType.Irnss,   "IRNSS"),
            new SatelliteSystemKeywordDefinition(GnssType.Sbas,    "SBAS")
        };

        /// <summary>
        /// Gets the current value.
        /// </summary>
        public GnssType Value { get { return (gnssType); } }

        protected override bool ParseImpl(string[] parameters, ref int index)
        {
            var i = index;
            if (!systemKeyword.Parse(parameters, ref i)) return (false);
            // When SYSTEM was the last element there is no name to read, so parsing stops here
            // instead of reading past the end of the array.
            if (i >= parameters.Length)
            {
                gnssType = GnssType.Unknown;
                return (false);
            }
            foreach (var definition in definitions)
            {
                foreach (var name in definition.names)
                {
                    // Case is ignored, so "gal", "Galileo" and "GALILEO" all give
                    // GnssType.Galileo, which is then written back as "system GALILEO".
                    if (parameters[i].Equals(name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        index = i + 1;
                        this.gnssType = definition.gnssType;
                        return (true);
                    }
                }
            }
            gnssType = GnssType.Unknown;
            return (false);
        }

        /// <summary>
        /// A type that has no table entry, such as Unknown, gives an empty string even when Ok is
        /// true.
        /// </summary>
        protected override string ToStringImpl()
        {
            foreach (var definition in definitions)
            {
                if (definition.gnssType == gnssType)
                    return (systemKeyword.ToString() + ' ' + definition.names[0]);
            }

            return string.Empty;
        }

        protected override void ClearImpl()
        {
            systemKeyword.Clear();
            gnssType = GnssType.Unknown;
        }

        protected override GsgEventParam CloneImpl()
        {
            return new GsgEventParamSatelliteSystem()
            {
                gnssType = this.gnssType,
                systemKeyword = (GsgEventParamKeyword)systemKeyword.Clone()
            };
        }

        /// <summary>
        /// The type is stored without looking it up in the table.
        /// </summary>
        public void Set(GnssType gnssType)
        {
            systemKeyword.Set();
            this.gnssType = gnssType;
            isOk = true;
        }

    }
}
