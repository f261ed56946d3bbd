/*
 * Looks up the GNSS that an NMEA satellite number belongs to, given the talker prefix of the
 * sentence that carried it. The lookup scans a fixed, ordered table of GnssDescription entries and
 * returns the first one whose Contains check accepts the number and talker pair. Because the first
 * match wins, the order of the table decides which entry is used when entries overlap. One method
 * returns the satellite id that the matched entry builds, and the other returns the entry itself.
 */
using TalriTiaNmea.Constants;

using System.Collections.Generic;

namespace TalriTiaNmea.BaseTypes
{
    public static class SatelliteIdMapping
    {
        /// <summary>
        /// Each entry holds a GNSS type, an inclusive-looking number range, a signed value and a
        /// talker prefix. SbasTalkerId resolves to the same "$GP" string as GpsTalkerId, so SBAS
        /// and GPS rows share a prefix and differ only in their ranges. "$BD" and "$IR" are given
        /// as literals because no NmeaTalkerId property yields them. The list is internal and
        /// mutable, so any change to its order changes which entry wins.
        /// </summary>
        internal static List<GnssDescription> mapping = new List<GnssDescription>()
        {
            new GnssDescription(GnssType.Gps, 1, 32, 0, NmeaTalkerId.GpsTalkerId),
            new GnssDescription(GnssType.Gps, 1, 32, 0, NmeaTalkerId.GpsGlonassTalkerId),
            new GnssDescription(GnssType.Sbas, 120, 158, 0, NmeaTalkerId.SbasTalkerId),
            new GnssDescription(GnssType.Sbas, 33, 64, 87, NmeaTalkerId.SbasTalkerId),
            new GnssDescription(GnssType.Sbas, 120, 158, 0, NmeaTalkerId.GpsGlonassTalkerId),
            new GnssDescription(GnssType.Sbas, 33, 64, 87, NmeaTalkerId.GpsGlonassTalkerId),
            new GnssDescription(GnssType.Glonass, 65, 88, -64, NmeaTalkerId.GpsTalkerId),
            new GnssDescription(GnssType.Glonass, 65, 88, -64, NmeaTalkerId.GlonassTalkerId),
            new GnssDescription(GnssType.Glonass, 1, 24, 0, NmeaTalkerId.GlonassTalkerId),
            new GnssDescription(GnssType.Glonass, 65, 88, -64, NmeaTalkerId.GpsGlonassTalkerId),
            new GnssDescription(GnssType.Galileo, 160, 195, -159, NmeaTalkerId.GpsTalkerId),
            new GnssDescription(GnssType.Galileo, 160, 195, -159, NmeaTalkerId.GalileoTalkerId),
            new GnssDescription(GnssType.Galileo, 301, 336, -300, NmeaTalkerId.GpsTalkerId),
            new GnssDescription(GnssType.Galileo, 301, 336, -300, NmeaTalkerId.GalileoTalkerId),
            new GnssDescription(GnssType.Galileo, 1, 36, 0, NmeaTalkerId.GalileoTalkerId),
            new GnssDescription(GnssType.Galileo, 205, 240, -204, NmeaTalkerId.GalileoTalkerId),
            new GnssDescription(GnssType.Beidou, 201, 237, -200, NmeaTalkerId.GpsTalkerId),
            new GnssDescription(GnssType.Beidou, 201, 237, -200, NmeaTalkerId.BeidouTalkerId),
            new GnssDescription(GnssType.Beidou, 1, 37, 0, NmeaTalkerId.BeidouTalkerId),
            new GnssDescription(GnssType.Beidou, 1, 37, 0, "$BD"),
            new GnssDescription(GnssType.Qzss, 193, 197, -192, NmeaTalkerId.GpsTalkerId),
            new GnssDescription(GnssType.Qzss, 193, 197, -192, NmeaTalkerId.QzssTalkerId),
            new GnssDescription(GnssType.Qzss, 1, 5, 0, NmeaTalkerId.QzssTalkerId),
            new GnssDescription(GnssType.Irnss, 1, 7, 0, NmeaTalkerId.IrnssTalkerId),
            new GnssDescription(GnssType.Irnss, 801, 809, -800, "$IR"),
            new GnssDescription(GnssType.Irnss, 801, 809, -800, NmeaTalkerId.GpsGlonassTalkerId)
        };

        /// <summary>
        /// Parse NMEA satellite id
        /// </summary>
        public static string NmeaIdToSatelliteId(int nmeaId, string talkerId)
        {
            // This is a linear scan in table order. If no entry matches, the loop ends and the
            // method returns null rather than throwing, so callers must check for null.
            foreach (var gnss in mapping)
            {
                if (gnss.Contains(nmeaId, talkerId))
                {
                    return gnss.MakeSatelliteId(nmeaId);
                }
            }
            return null;
        }

        /// <summary>
        /// This uses the same first-match scan as NmeaIdToSatelliteId and returns the matching
        /// entry, so callers can derive more than the id. It returns null when no entry accepts the
        /// pair.
        /// </summary>
        public static GnssDescription NmeaIdToGnssDescription(int nmeaId, string talkerId)
        {
            foreach (var gnss in mapping)
            {
                if (gnss.Contains(nmeaId, talkerId))
                {
                    return gnss;
                }
            }
            return null;
        }
    }
}
