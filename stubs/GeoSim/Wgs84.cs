// Stand-in for the native GeoSim engine's WGS84 geodesy, which can't be had.
using System;

namespace GeoSim
{
    /// <summary>
    /// WGS84 ellipsoid conversions; LLA is latitude and longitude in radians and height above the
    /// ellipsoid in metres.
    /// </summary>
    internal static class Wgs84
    {
        public const double A = 6378137.0;
        public const double F = 1.0 / 298.257223563;
        public const double E2 = F * (2.0 - F);

        public static double PrimeVerticalRadius(double lat)
        {
            double s = Math.Sin(lat);
            return A / Math.Sqrt(1.0 - E2 * s * s);
        }

        public static double MeridianRadius(double lat)
        {
            double s = Math.Sin(lat);
            double w = 1.0 - E2 * s * s;
            return A * (1.0 - E2) / (w * Math.Sqrt(w));
        }

        public static Triple LlaToEcef(Triple lla)
        {
            double n = PrimeVerticalRadius(lla.x);
            double r = (n + lla.z) * Math.Cos(lla.x);
            return new Triple(r * Math.Cos(lla.y), r * Math.Sin(lla.y), (n * (1.0 - E2) + lla.z) * Math.Sin(lla.x));
        }

        /// <summary>
        /// Fixed-point iteration on the latitude; the height formula holds at the poles too.
        /// </summary>
        public static Triple EcefToLla(Triple ecef)
        {
            double p = Math.Sqrt(ecef.x * ecef.x + ecef.y * ecef.y);
            double lat = Math.Atan2(ecef.z, p * (1.0 - E2));
            for (int i = 0; i < 10; i++)
                lat = Math.Atan2(ecef.z + E2 * PrimeVerticalRadius(lat) * Math.Sin(lat), p);
            double s = Math.Sin(lat);
            double h = p * Math.Cos(lat) + ecef.z * s - A * Math.Sqrt(1.0 - E2 * s * s);
            return new Triple(lat, Math.Atan2(ecef.y, ecef.x), h);
        }

        public static Triple EnuToEcef(Triple enu, Triple lla)
        {
            double sl = Math.Sin(lla.x), cl = Math.Cos(lla.x), so = Math.Sin(lla.y), co = Math.Cos(lla.y);
            return new Triple(
                -so * enu.x - sl * co * enu.y + cl * co * enu.z,
                co * enu.x - sl * so * enu.y + cl * so * enu.z,
                cl * enu.y + sl * enu.z);
        }

        public static Triple EcefToEnu(Triple v, Triple lla)
        {
            double sl = Math.Sin(lla.x), cl = Math.Cos(lla.x), so = Math.Sin(lla.y), co = Math.Cos(lla.y);
            return new Triple(
                -so * v.x + co * v.y,
                -sl * co * v.x - sl * so * v.y + cl * v.z,
                cl * co * v.x + cl * so * v.y + sl * v.z);
        }
    }
}
