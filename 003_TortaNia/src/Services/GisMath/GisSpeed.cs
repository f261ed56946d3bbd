using TortaNia.BaseTypes;
using TortaNia.Services.Converters;

namespace TortaNia.Services.GisMath
{
    public static class GisSpeed
    {
        /// <summary>
        /// Speed from p0 to p1: straight-line ECEF distance over the time between them, in m/s.
        /// Without a later p1 the speed over ground recorded in p0 is returned, or defaultSpeed
        /// when p0 has none.
        /// </summary>
        public static double GetSpeedMagnitude(GisNmeaPoint p0, GisNmeaPoint p1, double defaultSpeed)
        {
            if (p0 == null)
                return defaultSpeed;

            if (p1 != null && p1.Time > p0.Time)
            {
                double distance = OrthoPoint.Distance(
                    GisLlaEcef.ToEcef(p0.Pos.Latitude, p0.Pos.Longitude, p0.Pos.Altitude),
                    GisLlaEcef.ToEcef(p1.Pos.Latitude, p1.Pos.Longitude, p1.Pos.Altitude));
                return distance / (p1.Time - p0.Time).TotalSeconds;
            }

            return p0.SpeedOverGround ?? defaultSpeed;
        }
    }
}
