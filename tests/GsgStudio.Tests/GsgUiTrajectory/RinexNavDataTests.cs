using System;
using System.Globalization;
using System.IO;
using System.Linq;
using GpstkWrapper;
using TalriTiaNmea.BaseTypes;
using TortaNia.BaseTypes;
using Xunit;

namespace GsgStudio.Tests.GsgUiTrajectory
{
    public class RinexNavDataTests
    {
        private static string D(double value)
        {
            return value.ToString("0.000000000000E+00", CultureInfo.InvariantCulture).Replace('E', 'D').PadLeft(19);
        }

        /// <summary>
        /// GPS 1 on a circular orbit whose node points at longitude 0 at Toe (Sunday 2024-01-07
        /// 00:00, Toe 0): at Toe it stands over latitude 0, longitude 0.
        /// </summary>
        private static string WriteNavFile()
        {
            var orbit = new double[28];
            orbit[7] = 5153.6;      // sqrt(A)
            orbit[12] = 0.96;       // i0
            orbit[18] = 2296;       // GPS week
            var text = "     2.11           N: GPS NAV DATA".PadRight(60) + "RINEX VERSION / TYPE\n" +
                       "".PadRight(60) + "END OF HEADER\n" +
                       " 1 24  1  7  0  0  0.0" + D(0) + D(0) + D(0) + "\n";
            for (int line = 0; line < 7; line++)
                text += "   " + string.Concat(orbit.Skip(line * 4).Take(4).Select(D)) + "\n";
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".24n");
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void SatelliteElevationFromRinexNavigationFile()
        {
            var path = WriteNavFile();
            try
            {
                var navData = new NavData();
                navData.AddFile(path);
                var lookup = new NavData.LookupParams { ElevationMask = 5, Time = new DateTime(2024, 1, 7), Posisiton = new GisGeoPointConst(0, 0, 0) };
                var overhead = navData.GetConstellationState(lookup).SatsInfo[new SatId(1, GnssType.Gps)];
                Assert.Equal(90.0, overhead.elevation, 3);

                // 60 degrees east the satellite is low in the west: atan((cos 60 - R/r) / sin 60).
                lookup.Posisiton = new GisGeoPointConst(0, 60, 0);
                var state = navData.GetConstellationState(lookup);
                var west = state.SatsInfo[new SatId(1, GnssType.Gps)];
                Assert.Equal(16.70, west.elevation, 2);
                Assert.Equal(270.0, west.azimuth, 3);
                // One satellite gives no DOP; five hours later the ephemeris is no longer valid.
                Assert.Empty(state.DopInfo.IndividualDops);
                lookup.Time = lookup.Time.AddHours(5);
                Assert.Null(navData.GetConstellationState(lookup));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
