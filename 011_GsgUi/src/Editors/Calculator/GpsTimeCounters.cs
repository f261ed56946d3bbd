/*
 * Derives GPS counters from a time decomposed into week and seconds of week. They are: the TOW
 * count in 1.5 s units, aligned down to a 6 s boundary; its truncated form shifted right by 2; the
 * truncated count of the next 6 s boundary; and a full Z-count with the week placed above 19 TOW
 * bits. The class also keeps the seconds-of-week remainders modulo 6, 30 and 16.
 */
using System;

using GpstkWrapper;

using TalriTiaNmea.BaseTypes;

namespace GsgUi.Editors.Calculator
{
    class GpsTimeCounters
    {
        public readonly uint TowCount;
        public readonly uint TruncTowCount;
        public readonly uint FullZCount;
        public readonly uint NextTruncTowCount;
        public readonly double SowMod6, SowMod30, SowMod16;

        private const uint secondsPerWeek = 604800;
        private const uint towCountMask = 0x7FFFF;
        
        public GpsTimeCounters(DateTime gpsTime)
        {
            var times = new TimeDecomposition(GnssType.Gps, gpsTime);
            TowCount = GetTowCount((uint)times.Sow);
            TruncTowCount = TowCount >> 2;
            // The week is shifted left by 19 bits above the 19-bit masked TOW count; any week bits
            // beyond the uint width are lost.
            FullZCount = (TowCount & towCountMask) | (((uint)(times.Week) << 19));
            // Adding 6 s before the week wrap in GetTowCount gives the following boundary's count,
            // wrapping to 0 at the end of the week.
            NextTruncTowCount = GetTowCount((uint)times.Sow + 6) >> 2;

            SowMod6 = times.Sow % 6.0;
            SowMod30 = times.Sow % 30.0;
            SowMod16 = times.Sow % 16.0;
        }

        uint GetTowCount(uint sow)
        {
            // Integer division aligns down to 6 s before scaling. Example: sow 100 gives 100/6 =
            // 16, times 4 = 64, and a truncated count of 16.
            var towCount = (sow % secondsPerWeek) / 6 * 4;
            return towCount;
        }
    }
}
