using System;
using System.Collections.Generic;
using System.Linq;

namespace TalriTiaNmea.BaseTypes
{
    /// <summary>
    /// One range of NMEA satellite numbers that a talker uses for a navigation system, and the
    /// offset that turns such a number into the system's own PRN. For example, Glonass numbers
    /// 65..88 under "$GP" with offset -64 are Glonass PRNs 1..24.
    /// Static members describe the systems themselves (names, PRN ranges).
    /// </summary>
    public class GnssDescription
    {
        public readonly GnssType Gnss;
        public readonly int NmeaIdMin;
        public readonly int NmeaIdMax;
        /// <summary>
        /// Added to the NMEA number to give the PRN.
        /// </summary>
        public readonly int PrnOffset;
        /// <summary>
        /// Three-character prefix with '$', e.g. "$GP".
        /// </summary>
        public readonly string TalkerId;

        public GnssDescription(GnssType gnss, int nmeaIdMin, int nmeaIdMax, int prnOffset, string talkerId)
        {
            Gnss = gnss;
            NmeaIdMin = nmeaIdMin;
            NmeaIdMax = nmeaIdMax;
            PrnOffset = prnOffset;
            TalkerId = talkerId;
        }

        /// <summary>
        /// True when the talker matches (ignoring case) and the number lies in the range.
        /// </summary>
        public bool Contains(int nmeaId, string talkerId)
        {
            return nmeaId >= NmeaIdMin && nmeaId <= NmeaIdMax &&
                string.Equals(TalkerId, talkerId?.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        public SatelliteId GetSatIdFromNmeaId(int nmeaId)
        {
            return new SatelliteId(Gnss, nmeaId + PrnOffset);
        }

        /// <summary>
        /// The satellite id in one-letter form, e.g. "R1" for number 65 under "$GP".
        /// </summary>
        public string MakeSatelliteId(int nmeaId)
        {
            return GetSatIdFromNmeaId(nmeaId).ToString();
        }

        private static readonly Dictionary<GnssType, string> names = new Dictionary<GnssType, string>()
        {
            { GnssType.Gps, "GPS" },
            { GnssType.Glonass, "GLONASS" },
            { GnssType.Galileo, "GALILEO" },
            { GnssType.Beidou, "BEIDOU" },
            { GnssType.Sbas, "SBAS" },
            { GnssType.Qzss, "QZSS" },
            { GnssType.Irnss, "IRNSS" },
        };

        /// <summary>
        /// Upper-case system name, e.g. "GLONASS"; "UNKNOWN" for Unknown.
        /// </summary>
        public static string GetName(GnssType gnss)
        {
            string name;
            return names.TryGetValue(gnss, out name) ? name : "UNKNOWN";
        }

        /// <summary>
        /// Inverse of GetName, ignoring case and surrounding spaces. Throws ArgumentException for
        /// an unknown name.
        /// </summary>
        public static GnssType DetectGnssByName(string name)
        {
            string trimmed = name?.Trim();
            foreach (var kv in names)
            {
                if (string.Equals(kv.Value, trimmed, StringComparison.OrdinalIgnoreCase))
                {
                    return kv.Key;
                }
            }
            throw new ArgumentException($"Unknown GNSS name \"{name}\"");
        }

        /// <summary>
        /// Every system except Unknown, in enum order.
        /// </summary>
        public static GnssType[] GetGnssTypes()
        {
            return names.Keys.OrderBy(g => g).ToArray();
        }

        public static Dictionary<GnssType, string> GetGnssToNameDict()
        {
            return GetGnssTypes().ToDictionary(g => g, GetName);
        }

        /// <summary>
        /// Smallest PRN any talker range maps to, e.g. 120 for Sbas. Throws ArgumentException for
        /// Unknown.
        /// </summary>
        public static int GetPrnMin(GnssType gnss)
        {
            return GetRanges(gnss).Min(d => d.NmeaIdMin + d.PrnOffset);
        }

        public static int GetPrnMax(GnssType gnss)
        {
            return GetRanges(gnss).Max(d => d.NmeaIdMax + d.PrnOffset);
        }

        private static List<GnssDescription> GetRanges(GnssType gnss)
        {
            var ranges = SatelliteIdMapping.mapping.Where(d => d.Gnss == gnss).ToList();
            if (ranges.Count == 0)
            {
                throw new ArgumentException("Unsupported GNSS type");
            }
            return ranges;
        }
    }
}
