using System;
using TortaNia.BaseTypes;

namespace TortaNia.Services.Converters
{
    /// <summary>
    /// Local East-North-Up plane tangent to the WGS-84 ellipsoid at an origin point.
    /// </summary>
    public class EnuPlane
    {
        private readonly OrthoPoint ecefOrigin;
        /// <summary>
        /// Rotation from ECEF to ENU; its transpose rotates back.
        /// </summary>
        private readonly Matrix ecefToEnu = new Matrix();
        private readonly Matrix enuToEcef;

        /// <summary>
        /// Plane with origin at the given ECEF point
        /// </summary>
        public EnuPlane(OrthoPoint ecef)
            : this(ecef, GisLlaEcef.ToLla(ecef))
        {
        }

        /// <summary>
        /// Plane with origin at the given geodetic point
        /// </summary>
        public EnuPlane(GisGeoPointConst origin)
            : this(GisLlaEcef.ToEcef(origin.Latitude, origin.Longitude, origin.Altitude), origin)
        {
        }

        private EnuPlane(OrthoPoint ecef, GisGeoPointConst lla)
        {
            ecefOrigin = ecef;

            double lat = GisUnits.DegToRad(lla.Latitude);
            double lon = GisUnits.DegToRad(lla.Longitude);
            double sinLat = Math.Sin(lat), cosLat = Math.Cos(lat);
            double sinLon = Math.Sin(lon), cosLon = Math.Cos(lon);

            double[,] r = ecefToEnu.Items;
            r[0, 0] = -sinLon;          r[0, 1] = cosLon;           r[0, 2] = 0;
            r[1, 0] = -sinLat * cosLon; r[1, 1] = -sinLat * sinLon; r[1, 2] = cosLat;
            r[2, 0] = cosLat * cosLon;  r[2, 1] = cosLat * sinLon;  r[2, 2] = sinLat;

            enuToEcef = ecefToEnu.Clone();
            enuToEcef.Transpose();
        }

        /// <summary>
        /// Converts ECEF coordinates to the plane
        /// </summary>
        /// <param name="ecef">ECEF point or vector</param>
        /// <param name="isPoint">true for a position (taken relative to the origin); false for a
        /// free vector such as a velocity, which is only rotated</param>
        public OrthoPoint EcefToEnu(OrthoPoint ecef, bool isPoint)
        {
            return ecefToEnu * (isPoint ? ecef - ecefOrigin : ecef);
        }

        public OrthoPoint LlaToEnu(GisGeoPointConst lla)
        {
            return EcefToEnu(GisLlaEcef.ToEcef(lla.Latitude, lla.Longitude, lla.Altitude), true);
        }

        /// <summary>
        /// Converts a position in the plane to geodetic coordinates
        /// </summary>
        public GisGeoPointConst EnuToLla(OrthoPoint enu)
        {
            return GisLlaEcef.ToLla(ecefOrigin + enuToEcef * enu);
        }
    }
}
