using System;
using TortaNia.BaseTypes;

namespace TortaNia.Services.Converters
{
    /// <summary>
    /// Conversions between geodetic Lat-Lon-Alt (degrees, metres above the WGS-84 ellipsoid) and
    /// ECEF coordinates (metres).
    /// </summary>
    public static class GisLlaEcef
    {
        /// <summary>
        /// Converts a geodetic point to ECEF
        /// </summary>
        public static OrthoPoint ToEcef(GisGeoPoint lla)
        {
            return ToEcef(lla.Latitude, lla.Longitude, lla.Altitude);
        }

        internal static OrthoPoint ToEcef(double latitude, double longitude, double altitude)
        {
            double lat = GisUnits.DegToRad(latitude);
            double lon = GisUnits.DegToRad(longitude);
            double sinLat = Math.Sin(lat);
            // Prime vertical radius of curvature
            double n = GisWgs84.RadiusA / Math.Sqrt(1.0 - GisWgs84.FirstEccentPow2 * sinLat * sinLat);

            return new OrthoPoint(
                (n + altitude) * Math.Cos(lat) * Math.Cos(lon),
                (n + altitude) * Math.Cos(lat) * Math.Sin(lon),
                (n * (1.0 - GisWgs84.FirstEccentPow2) + altitude) * sinLat);
        }

        /// <summary>
        /// Converts an ECEF point to geodetic coordinates. The latitude is found by fixed-point
        /// iteration, which is stable at the poles and converges to below a micrometre in a few steps.
        /// </summary>
        public static GisGeoPointConst ToLla(OrthoPoint ecef)
        {
            double p = Math.Sqrt(ecef.X * ecef.X + ecef.Y * ecef.Y);
            double lon = Math.Atan2(ecef.Y, ecef.X);
            double lat = Math.Atan2(ecef.Z, p * (1.0 - GisWgs84.FirstEccentPow2));
            double alt = 0;

            for (int i = 0; i < 10; i++)
            {
                double sinLat = Math.Sin(lat);
                double n = GisWgs84.RadiusA / Math.Sqrt(1.0 - GisWgs84.FirstEccentPow2 * sinLat * sinLat);
                alt = p * Math.Cos(lat) + (ecef.Z + GisWgs84.FirstEccentPow2 * n * sinLat) * sinLat - n;
                double newLat = Math.Atan2(ecef.Z + GisWgs84.FirstEccentPow2 * n * sinLat, p);
                bool converged = Math.Abs(newLat - lat) < 1e-14;
                lat = newLat;
                if (converged)
                    break;
            }

            return new GisGeoPointConst(GisUnits.RadToDeg(lat), GisUnits.RadToDeg(lon), alt);
        }
    }
}
