using System.Collections.Generic;
using TalriTiaNmea.Services.Messages;
using Xunit;

namespace GsgStudio.Tests.TalriTiaNmea
{
    public class NmeaLinesExtractorTests
    {
        [Fact]
        public void SentenceSplitAcrossTwoReadsComesOutWhole()
        {
            var extractor = new NmeaLinesExtractor();
            var lines = new List<string>();

            Assert.True(extractor.Feed("$GPGGA,120000.00,4807.03800,N,01131.00000,E,1,08,0.9,545.4,M,46.9,M,,*67\r\n$GPRMC,1200", lines));
            Assert.True(extractor.Feed("00.00,A,4807.03800,N,01131.00000,E,0.0,0.0,230324,,*36\r\n", lines));

            Assert.Equal(new[]
            {
                "$GPGGA,120000.00,4807.03800,N,01131.00000,E,1,08,0.9,545.4,M,46.9,M,,*67",
                "$GPRMC,120000.00,A,4807.03800,N,01131.00000,E,0.0,0.0,230324,,*36",
            }, lines);
            Assert.NotNull(new NmeaMsgParser { CheckCrc = true }.TryParse(lines[1]));
        }
    }
}
