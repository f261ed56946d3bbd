using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using TalriTiaNmea.Constants;

namespace TalriTiaNmea.BaseTypes
{
    /// <summary>
    /// A satellite: its system, its PRN within that system, and whether it is the duplicate
    /// (a second simulated signal of the same satellite). Written in one-letter form, e.g. "G1",
    /// "R24", "S120", with a trailing "D" for a duplicate ("G1D").
    /// </summary>
    public class SatelliteId
    {
        /// <summary>
        /// Text forms accepted by the string constructor.
        /// </summary>
        public enum Format
        {
            /// <summary>System letter and PRN, e.g. "E11".</summary>
            OneLetter,
            /// <summary>System name or letter and PRN, e.g. "GALILEO 11" or "E11".</summary>
            LongName,
            /// <summary>NMEA satellite number, e.g. "65" for Glonass PRN 1.</summary>
            Nmea
        }

        public enum InstanceType
        {
            Principal,
            Duplicate
        }

        private static readonly Dictionary<GnssType, char> letters = new Dictionary<GnssType, char>()
        {
            { GnssType.Gps, 'G' },
            { GnssType.Glonass, 'R' },
            { GnssType.Galileo, 'E' },
            { GnssType.Beidou, 'C' },
            { GnssType.Sbas, 'S' },
            { GnssType.Qzss, 'J' },
            { GnssType.Irnss, 'I' },
        };

        private static readonly Regex oneLetterPattern = new Regex(@"^([A-Z])(\d+)(D?)$", RegexOptions.IgnoreCase);
        private static readonly Regex longNamePattern = new Regex(@"^([A-Z]+)\s*(\d+)(D?)$", RegexOptions.IgnoreCase);

        public readonly GnssType Gnss;
        public readonly int Prn;
        private readonly InstanceType instance;

        /// <summary>
        /// Throws ArgumentException for Unknown or a PRN below 1. The PRN is not checked against
        /// the system's range.
        /// </summary>
        public SatelliteId(GnssType gnss, int prn, InstanceType instance = InstanceType.Principal)
        {
            if (!letters.ContainsKey(gnss))
            {
                throw new ArgumentException("Unsupported GNSS type");
            }
            if (prn < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(prn), prn, "PRN must be positive");
            }

            Gnss = gnss;
            Prn = prn;
            this.instance = instance;
        }

        /// <summary>
        /// Throws ArgumentException when the text is not in the given format.
        /// </summary>
        public SatelliteId(string text, Format format)
        {
            text = text?.Trim() ?? string.Empty;
            Match match;
            switch (format)
            {
                case Format.OneLetter:
                    match = oneLetterPattern.Match(text);
                    break;
                case Format.LongName:
                    match = longNamePattern.Match(text);
                    break;
                default:
                    var id = ParseNmeaId(text);
                    Gnss = id.Gnss;
                    Prn = id.Prn;
                    return;
            }

            if (!match.Success)
            {
                throw new ArgumentException($"Invalid satellite id \"{text}\"");
            }

            Gnss = DetectGnss(match.Groups[1].Value);
            Prn = int.Parse(match.Groups[2].Value);
            instance = match.Groups[3].Length > 0 ? InstanceType.Duplicate : InstanceType.Principal;
            if (Prn < 1)
            {
                throw new ArgumentException($"Invalid satellite id \"{text}\"");
            }
        }

        private static GnssType DetectGnss(string name)
        {
            if (name.Length > 1)
            {
                return GnssDescription.DetectGnssByName(name);
            }

            char letter = char.ToUpperInvariant(name[0]);
            foreach (var kv in letters.Where(kv => kv.Value == letter))
            {
                return kv.Key;
            }
            throw new ArgumentException($"Unknown GNSS letter \"{name}\"");
        }

        /// <summary>
        /// NMEA numbers are looked up as a "$GP" talker uses them, then as "$GN" does (which adds
        /// Sbas and Irnss).
        /// </summary>
        private static SatelliteId ParseNmeaId(string text)
        {
            int nmeaId;
            if (int.TryParse(text, out nmeaId))
            {
                var description = SatelliteIdMapping.NmeaIdToGnssDescription(nmeaId, NmeaTalkerId.GpsTalkerId)
                    ?? SatelliteIdMapping.NmeaIdToGnssDescription(nmeaId, NmeaTalkerId.GpsGlonassTalkerId);
                if (description != null)
                {
                    return description.GetSatIdFromNmeaId(nmeaId);
                }
            }
            throw new ArgumentException($"Invalid NMEA satellite number \"{text}\"");
        }

        public bool IsDuplicate()
        {
            return instance == InstanceType.Duplicate;
        }

        public override string ToString()
        {
            return letters[Gnss].ToString() + Prn + (IsDuplicate() ? "D" : string.Empty);
        }

        public override bool Equals(object obj)
        {
            var other = obj as SatelliteId;
            return other != null && other.Gnss == Gnss && other.Prn == Prn && other.instance == instance;
        }

        public override int GetHashCode()
        {
            return ((int)Gnss * 1000 + Prn) * 2 + (int)instance;
        }
    }
}
