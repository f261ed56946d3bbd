using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TortaNia.BaseTypes;
using TortaNia.Formats.Csv;
using TortaNia.Formats.Gpx;
using TortaNia.Formats.Kml;
using TortaNia.Formats.Nmea;
using Xunit;

namespace GsgStudio.Tests.TortaNia
{
    public class TrajectoryFileTests
    {
        static readonly List<GisWaypoint> Route = new List<GisWaypoint>
        {
            new GisWaypoint(48.137154, 11.576124, 519.5, 12.5, TimeSpan.FromSeconds(0)),
            new GisWaypoint(48.138001, 11.577302, 521.25, 13.75, TimeSpan.FromSeconds(10)),
            new GisWaypoint(48.139420, 11.578815, 522.0, 11.0, TimeSpan.FromSeconds(25)),
        };

        static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);
        }

        static void AssertSamePositions(IList<GisWaypoint> read)
        {
            Assert.Equal(Route.Count, read.Count);
            for (int i = 0; i < Route.Count; i++)
            {
                Assert.Equal(Route[i].Latitude, read[i].Latitude, 9);
                Assert.Equal(Route[i].Longitude, read[i].Longitude, 9);
                Assert.Equal(Route[i].Altitude, read[i].Altitude, 6);
            }
        }

        [Fact]
        public void GpxTrackWrittenThenReadGivesSameWaypoints()
        {
            string path = TempFile(".gpx");
            var writer = new GisGpxWptWriter();
            writer.SetFormat(GisGpxFormat.Trk, GisGpxFormatVersion.Version10);
            writer.Write(path, Route);

            IList<GisWaypoint> read = new GisGpxWptReader().Read(path, null);
            File.Delete(path);

            AssertSamePositions(read);
            for (int i = 0; i < Route.Count; i++)
            {
                Assert.Equal(Route[i].Speed, read[i].Speed, 9);
                Assert.Equal(Route[i].Time, read[i].Time);
            }
        }

        [Fact]
        public void GpxTrackFollowedByExtensionsIsReadAsATrack()
        {
            string path = TempFile(".gpx");
            File.WriteAllText(path, "<?xml version=\"1.0\"?><gpx version=\"1.1\" creator=\"t\"><wpt lat=\"48.1\" lon=\"11.5\"/>" +
                "<trk><trkseg><trkpt lat=\"48.137154\" lon=\"11.576124\"><ele>519.5</ele></trkpt>" +
                "<trkpt lat=\"48.138001\" lon=\"11.577302\"><ele>521.25</ele></trkpt></trkseg></trk><extensions/></gpx>");

            IList<GisWaypoint> read = new GisGpxWptReader().Read(path, null);
            File.Delete(path);

            // The track is the trajectory; the waypoint before it is not one of its points.
            Assert.Equal(2, read.Count);
            Assert.Equal(48.137154, read[0].Latitude, 9);
            Assert.Equal(521.25, read[1].Altitude, 6);
        }

        [Theory]
        [InlineData(".kml")]
        [InlineData(".kmz")]
        public void KmlWrittenThenReadGivesSamePositions(string extension)
        {
            string path = TempFile(extension);
            new GisKmlWptWriter().Write(path, Route);

            IList<GisWaypoint> read = new GisKmlWptReader().Read(path);
            File.Delete(path);

            AssertSamePositions(read);
        }

        [Fact]
        public void NmeaLogWithGgaBeforeRmcOfAnotherDayReadsAsWithRmcFirst()
        {
            // Each second a GGA (no date) and the RMC dated 23 March 1994, in either order; the
            // altitude rises by a metre a second.
            Func<string, string> sentence = body => "$" + body + "*" + body.Aggregate(0, (c, ch) => c ^ ch).ToString("X2");
            Func<bool, IList<GisWaypoint>> read = ggaBeforeRmc =>
            {
                string path = TempFile(".nmea");
                File.WriteAllLines(path, Enumerable.Range(0, 5).SelectMany(i =>
                {
                    string gga = sentence($"GPGGA,12000{i}.00,4807.0{i}000,N,01131.00000,E,1,08,0.9,10{i}.0,M,47.0,M,,");
                    string rmc = sentence($"GPRMC,12000{i}.00,A,4807.0{i}000,N,01131.00000,E,36.0,0.0,230394,,");
                    return ggaBeforeRmc ? new[] { gga, rmc } : new[] { rmc, gga };
                }));
                IList<GisWaypoint> points = new GisNmeaWptReader().Read(path, null);
                File.Delete(path);
                return points;
            };

            IList<GisWaypoint> ggaFirst = read(true), rmcFirst = read(false);
            Assert.Equal(5, ggaFirst.Count);
            Assert.Equal(147, ggaFirst[0].Altitude, 6);
            Assert.Equal(TimeSpan.FromSeconds(4), ggaFirst[4].Time);
            Assert.Equal(rmcFirst.Select(p => Tuple.Create(p.Time, p.Latitude, p.Longitude, p.Altitude, p.Speed)),
                ggaFirst.Select(p => Tuple.Create(p.Time, p.Latitude, p.Longitude, p.Altitude, p.Speed)));
        }

        [Fact]
        public void CsvWithBadLineIsReported()
        {
            string path = TempFile(".csv");
            File.WriteAllLines(path, new[] { "Latitude,Longitude,Altitude", "48.1,11.5,500", "48.2,east,500" });

            Assert.Throws<FormatException>(() => new GisCsvWptReader().Read(path, null));
            File.Delete(path);
        }
    }
}
