using System;
using TortaNia.BaseTypes;
using TortaNia.Services.Converters;
using Xunit;

namespace GsgStudio.Tests.TortaNia
{
    public class GeodesyTests
    {
        [Fact]
        public void LlaToEcefAndBackAtMunich()
        {
            OrthoPoint ecef = GisLlaEcef.ToEcef(new GisGeoPoint(48.137154, 11.576124, 519.0));
            // WGS-84 closed form: ((N+h)cosφcosλ, (N+h)cosφsinλ, (N(1-e²)+h)sinφ)
            Assert.Equal(4177969.886, ecef.X, 3);
            Assert.Equal(855799.826, ecef.Y, 3);
            Assert.Equal(4727453.774, ecef.Z, 3);

            GisGeoPointConst lla = GisLlaEcef.ToLla(ecef);
            Assert.Equal(48.137154, lla.Latitude, 9);
            Assert.Equal(11.576124, lla.Longitude, 9);
            Assert.Equal(519.0, lla.Altitude, 4);
        }

        [Fact]
        public void PointHundredMetresNorthLiesOnEnuNorthAxis()
        {
            var origin = new GisGeoPointConst(48.0, 11.0, 500.0);
            // Meridian radius of curvature M = a(1-e²)/(1-e²sin²φ)^1.5, plus the altitude, turns
            // 100 m into degrees.
            double sinLat = Math.Sin(48.0 * Math.PI / 180);
            double m = GisWgs84.RadiusA * (1 - GisWgs84.FirstEccentPow2) / Math.Pow(1 - GisWgs84.FirstEccentPow2 * sinLat * sinLat, 1.5) + 500.0;
            var north = origin.ChangedLatitude(48.0 + 100.0 / m * 180 / Math.PI);

            OrthoPoint enu = new EnuPlane(origin).LlaToEnu(north);
            Assert.Equal(0.0, enu.X, 6);
            Assert.Equal(100.0, enu.Y, 3);
            // The ellipsoid falls away from the tangent plane by about d²/2M.
            Assert.Equal(-100.0 * 100.0 / (2 * m), enu.Z, 4);
        }
    }
}
