/*
 * Decomposes a Galileo-scale DateTime into seconds of week and keeps the remainders modulo 15 and
 * 30 s, the quotient by 600 s, and that quotient's integer part modulo 16.
 */
using System;

using GpstkWrapper;

using TalriTiaNmea.BaseTypes;

namespace GsgUi.Editors.Calculator
{
    class GalileoTimeCounters
    {
        public GalileoTimeCounters(DateTime galTime)
        {
            var times = new TimeDecomposition(GnssType.Galileo, galTime);
            SowMod15 = times.Sow % 15.0;
            SowMod30 = times.Sow % 30.0;
            SowDiv600 = times.Sow / 600.0;
            SowDiv600Mod16 = (int)SowDiv600 % 16;
        }

        public readonly double SowMod15, SowMod30, SowDiv600;
        public readonly int SowDiv600Mod16;
    }
}
