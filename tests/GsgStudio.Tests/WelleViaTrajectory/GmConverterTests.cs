using System;
using System.IO;
using System.Linq;
using WelleVia.Editors.Trajectory.Exporter;
using Xunit;

namespace GsgStudio.Tests.WelleViaTrajectory
{
    public class GmConverterTests
    {
        [Fact]
        public void CsvTrajectoryIsConvertedToNmea()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            try
            {
                var csv = Path.Combine(dir, "in.csv");
                File.WriteAllLines(csv, new[]
                {
                    "Latitude,Longitude,Altitude,Speed,Time",
                    "55.5,37.25,150,10,0",
                    "55.50009,37.25,150,10,1",
                    "55.50018,37.25,150,10,2",
                });
                var nmea = Path.Combine(dir, "out.nmea");
                var converter = new GmConverter
                {
                    Source = new FileSource(csv),
                    Destination = new FileDestination(nmea),
                };
                Exception error = new Exception("TaskEnd not raised");
                converter.TaskEnd += e => error = e;

                Assert.True(converter.Start());
                converter.Wait();

                Assert.Null(error);
                Assert.Equal(3, converter.Destination.PointsCount);
                var lines = File.ReadAllLines(nmea);
                Assert.Equal(3, lines.Count(l => l.StartsWith("$") && l.Contains("RMC")));
                Assert.All(lines.Where(l => l.Contains("RMC")), l => Assert.Equal("A", l.Split(',')[2]));
                Assert.Equal(3, lines.Count(l => l.StartsWith("$") && l.Contains("GGA")));
                Assert.Contains(lines, l => l.Contains("5530.0000") || l.Contains("5530.000"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
