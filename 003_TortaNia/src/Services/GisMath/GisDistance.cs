using System;
using TortaNia.BaseTypes;
using TortaNia.Services.Converters;

namespace TortaNia.Services.GisMath
{
    /// <summary>
    /// Distances between geodetic points, in metres.
    /// </summary>
    public static class GisDistance
    {
        /// <summary>
        /// Mean Earth radius (2a + b) / 3 of WGS-84, used for the spherical great-circle distance
        /// </summary>
        private const double MeanRadius = (2 * GisWgs84.RadiusA + GisWgs84.RadiusB) / 3;

        /// <summary>
        /// Straight-line (chord) distance through space between two points, altitudes included
        /// </summary>
        public static double GetEcefM(GisGeoPoint p0, GisGeoPoint p1)
        {
            return OrthoPoint.Distance(GisLlaEcef.ToEcef(p0), GisLlaEcef.ToEcef(p1));
        }

        /// <summary>
        /// Straight-line (chord) distance through space between two points, altitudes included
        /// </summary>
        public static double GetDirectDistance(GisGeoPointConst p0, GisGeoPointConst p1)
        {
            return OrthoPoint.Distance(
                GisLlaEcef.ToEcef(p0.Latitude, p0.Longitude, p0.Altitude),
                GisLlaEcef.ToEcef(p1.Latitude, p1.Longitude, p1.Altitude));
        }

        /// <summary>
        /// Great-circle distance over the surface of a sphere with the mean Earth radius
        /// (haversine formula); all angles in radians
        /// </summary>
        public static double GetHaversineM(double lat0, double lon0, double lat1, double lon1)
        {
            double sinDLat = Math.Sin((lat1 - lat0) / 2);
            double sinDLon = Math.Sin((lon1 - lon0) / 2);
            double a = sinDLat * sinDLat + Math.Cos(lat0) * Math.Cos(lat1) * sinDLon * sinDLon;
            return 2 * MeanRadius * Math.Asin(Math.Min(1.0, Math.Sqrt(a)));
        }
    }
}
