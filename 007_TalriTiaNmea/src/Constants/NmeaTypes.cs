/*
 * Holds the NMEA constants and helpers shared by the parser and the message classes. NmeaTalkerId
 * converts in both directions between its Type enum and the "$XX" prefix strings used in
 * sentences, and it also maps GnssType values and GNSS names to prefixes. NmeaMsgIdExtensions
 * gives each message id its sentence code. NmeaMsgIdSet is a value-like set of message ids. Its
 * operators work on copies and return new sets, so combining sets never changes an operand.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TalriTiaNmea.BaseTypes;

namespace TalriTiaNmea.Constants
{

    /// <summary>
    /// Every talker string here includes the leading "$", so it can be compared directly with the
    /// first three characters of a sentence.
    /// </summary>
    public static class NmeaTalkerId
    {
        public enum Type
        {
            Gps,
            Sbas,
            Glonass,
            GpsGlonass,
            Galileo,
            Beidou,
            Qzss,
            Irnss
        }

        public static string GpsTalkerId
        {
            get => ToString(Type.Gps);
        }

        public static string SbasTalkerId
        {
            get => ToString(Type.Sbas);
        }

        public static string GlonassTalkerId
        {
            get => ToString(Type.Glonass);
        }

        public static string GpsGlonassTalkerId
        {
            get => ToString(Type.GpsGlonass);
        }

        public static string GalileoTalkerId
        {
            get => ToString(Type.Galileo);
        }

        public static string BeidouTalkerId
        {
            get => ToString(Type.Beidou);
        }

        public static string QzssTalkerId
        {
            get => ToString(Type.Qzss);
        }

        public static string IrnssTalkerId
        {
            get => ToString(Type.Irnss);
        }

        /// <summary>
        /// Gps and Sbas share "$GP". ToString therefore cannot tell them apart, and
        /// DetectType("$GP") returns whichever of the two the dictionary enumerates first.
        /// </summary>
        private static Dictionary<Type, string> table = new Dictionary<Type, string>()
        {
            { Type.Gps, "$GP" },
            { Type.Sbas, "$GP" },
            { Type.Glonass, "$GL" },
            { Type.GpsGlonass, "$GN" },
            { Type.Galileo, "$GA" },
            { Type.Beidou, "$GB" },
            { Type.Qzss, "$GQ" },
            { Type.Irnss, "$GI" }
        };

        /// <summary>
        /// Any Type value that is not in the table, such as an integer cast to Type, raises
        /// ArgumentException instead of returning null.
        /// </summary>
        public static string ToString(Type talkerId)
        {
            if (table.ContainsKey(talkerId))
            {
                return table[talkerId];
            }
            else
            {
                throw new ArgumentException("Unsupported talker id");
            }
        }

        public static Type DetectType(string talkerId)
        {
            // The input is trimmed and upper-cased. The comparison ignores case in any event, and
            // a null input fails here with NullReferenceException. The "$" must be present: " $gn
            // " resolves to GpsGlonass, but "GN" matches nothing and throws.
            talkerId = talkerId.Trim().ToUpper();
            foreach (var p in table)
            {
                if (p.Value.Equals(talkerId, StringComparison.InvariantCultureIgnoreCase))
                {
                    return p.Key;
                }
            }
            throw new ArgumentException($"Unknown talker id \"{talkerId}\"");
        }

        /// <summary>
        /// Sbas returns "$GP", the same as Gps. No GnssType maps to the combined "$GN" prefix, and
        /// any value not listed falls through to the exception.
        /// </summary>
        public static string GetTalkerId(GnssType type)
        {
            switch (type)
            {
                case GnssType.Gps:
                    return GpsTalkerId;
                case GnssType.Glonass:
                    return GlonassTalkerId;
                case GnssType.Galileo:
                    return GalileoTalkerId;
                case GnssType.Beidou:
                    return BeidouTalkerId;
                case GnssType.Sbas:
                    return SbasTalkerId;
                case GnssType.Qzss:
                    return QzssTalkerId;
                case GnssType.Irnss:
                    return IrnssTalkerId;
                default:
                    throw new ArgumentException("Unsupported GNSS type");
            }
        }

        public static string GetTalkerId(string gnssName)
        {
            // Turning the name into a type is left to GnssDescription. A name it resolves to a
            // type without a case in the switch still throws in the overload above.
            GnssType type = GnssDescription.DetectGnssByName(gnssName);
            return GetTalkerId(type);
        }
    }

    public static class NmeaMsgIdExtensions
    {
        /// <summary>
        /// Only Unknown and the five supported ids have fixed texts. Any other enum value falls
        /// back to its C# member name.
        /// </summary>
        public static string ToNmeaString(this NmeaMsgId id)
        {
            switch (id)
            {
                case NmeaMsgId.Unknown:
                    return "Unknown";
                case NmeaMsgId.Gga:
                    return "GGA";
                case NmeaMsgId.Rmc:
                    return "RMC";
                case NmeaMsgId.Gsv:
                    return "GSV";
                case NmeaMsgId.Vtg:
                    return "VTG";
                case NmeaMsgId.Gsa:
                    return "GSA";
                default:
                    return id.ToString();
            }
        }
    }

    /// <summary>
    /// As a struct, a default NmeaMsgIdSet has a null _messagesSet. The copying property below
    /// makes that default behave as an empty set.
    /// </summary>
    public struct NmeaMsgIdSet
    {
        private readonly SortedSet<NmeaMsgId> _messagesSet;

        private SortedSet<NmeaMsgId> messagesSet
        {
            // A fresh copy is built on every read. Operators and enumeration therefore work on
            // snapshots and never change the stored set. The cost is that each read, Count
            // included, allocates a new SortedSet.
            get => _messagesSet == null
                ? new SortedSet<NmeaMsgId>()
                : new SortedSet<NmeaMsgId>(_messagesSet);
        }

        public int Count { get => messagesSet.Count; }

        public NmeaMsgIdSet(params NmeaMsgId[] msgIds)
        {
            // Duplicate ids collapse, and with no arguments the set is empty but not null.
            _messagesSet = new SortedSet<NmeaMsgId>(msgIds);
        }

        public NmeaMsgIdSet(IEnumerable<NmeaMsgId> msgIds)
        {
            _messagesSet = new SortedSet<NmeaMsgId>(msgIds);
        }

        public static NmeaMsgIdSet operator |(NmeaMsgIdSet first, NmeaMsgId msgId)
        {
            // The single id is wrapped in a one-element set so that the set union overload does
            // the work.
            return first | new NmeaMsgIdSet(msgId);
        }

        public static NmeaMsgIdSet operator |(NmeaMsgIdSet first, NmeaMsgIdSet second)
        {
            // newSet is already a copy of first, so the union changes neither operand. For
            // example, {Rmc} | {Gga, Rmc} gives {Gga, Rmc}, ordered by enum value.
            var newSet = first.messagesSet;
            newSet.UnionWith(second.messagesSet);
            return new NmeaMsgIdSet(newSet);
        }

        public static NmeaMsgIdSet operator -(NmeaMsgIdSet first, NmeaMsgIdSet second)
        {
            var newSet = first.messagesSet;
            // This is the set difference. Ids in second that are absent from first are ignored, so
            // {Gga} - {Rmc} leaves {Gga}.
            newSet.ExceptWith(second.messagesSet);
            return new NmeaMsgIdSet(newSet);
        }

        public override string ToString()
        {
            // The property never returns null, so in practice only an empty set reaches the "-"
            // branch.
            if (messagesSet == null || messagesSet.Count == 0)
            {
                return "-";
            }
            // Items appear in enum order as sentence codes, for example "GGA, RMC".
            return string.Join(", ", messagesSet.Select(x => x.ToNmeaString()));
        }

        public IEnumerator<NmeaMsgId> GetEnumerator()
        {
            // Exposing GetEnumerator lets foreach work on the struct through the pattern-based
            // enumerator lookup. Each loop walks a private snapshot.
            return messagesSet.GetEnumerator();
        }
    }
}
