// Stand-in for GpstkWrapper.SatId of the maker's GPS toolkit wrapper.
using System;
using TalriTiaNmea.BaseTypes;

namespace GpstkWrapper
{
    /// <summary>
    /// Satellite number within a system; equal ids compare equal, so it serves as a dictionary key.
    /// </summary>
    public struct SatId : IEquatable<SatId>
    {
        public readonly int Id;
        public readonly GnssType Sys;

        public SatId(int id, GnssType sys)
        {
            Id = id;
            Sys = sys;
        }

        public bool Equals(SatId other) { return Id == other.Id && Sys == other.Sys; }
        public override bool Equals(object obj) { return obj is SatId && Equals((SatId)obj); }
        public override int GetHashCode() { return ((int)Sys << 16) ^ Id; }
        public override string ToString() { return Sys + " " + Id; }
    }
}
