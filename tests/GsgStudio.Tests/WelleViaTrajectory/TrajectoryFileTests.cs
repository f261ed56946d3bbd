using System;
using System.IO;
using WelleVia.Editors.Trajectory.Core;
using Xunit;

namespace GsgStudio.Tests.WelleViaTrajectory
{
    public class TrajectoryFileTests
    {
        private const string Gpx =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
            "<gpx version=\"1.1\" creator=\"test\" xmlns=\"http://www.topografix.com/GPX/1/1\">\n" +
            " <trk><trkseg>\n" +
            "  <trkpt lat=\"55.5\" lon=\"37.25\"><ele>150</ele><time>2020-01-01T10:00:00Z</time></trkpt>\n" +
            "  <trkpt lat=\"55.501\" lon=\"37.25\"><ele>151</ele><time>2020-01-01T10:00:05Z</time></trkpt>\n" +
            " </trkseg></trk>\n" +
            "</gpx>\n";

        [Fact]
        public void GpxTrajectoryOpensThroughItsFileType()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".GPX");
            File.WriteAllText(path, Gpx);
            try
            {
                Assert.True(FileTypeReference.CheckFileType(path, FileType.Gpx));
                var points = FileTypeReference.GetFileTypeInfo(path).CreateReader().Read(path);

                Assert.Equal(2, points.Count);
                Assert.Equal(55.501, points[1].Latitude, 9);
                Assert.Equal(151, points[1].Altitude, 9);
                Assert.Equal(TimeSpan.FromSeconds(5), points[1].Time);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void KmzIsReadAsKmlAndUnknownExtensionIsRefused()
        {
            Assert.Equal(FileType.Kml, FileTypeReference.GetFileTypeInfo("route.kmz").GetFileType());
            Assert.Throws<FormatException>(() => FileTypeReference.GetFileTypeInfo("route.xyz"));
            Assert.False(FileTypeReference.CheckFileType("route", FileType.Csv));
        }
    }
}
