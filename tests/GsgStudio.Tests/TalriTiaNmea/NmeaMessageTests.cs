using TalriTiaNmea.BaseTypes;
using TalriTiaNmea.Messages;
using TalriTiaNmea.Services.Messages;
using Xunit;

namespace GsgStudio.Tests.TalriTiaNmea
{
    // Sentences parsed as the receiver controller parses them: checksum checked.
    public class NmeaMessageTests
    {
        private readonly NmeaMsgParser parser = new NmeaMsgParser { CheckCrc = true };

        [Fact]
        public void GgaParsesAndWritesBackWithItsChecksum()
        {
            var gga = (NmeaMsgGga)parser.TryParse("$GPGGA,123519.00,4807.03800,N,01131.00000,E,1,08,0.9,545.4,M,46.9,M,,*69");

            Assert.Equal(48.1173, gga.GeoPoint.Latitude, 6);
            Assert.Equal(11 + 31.0 / 60, gga.GeoPoint.Longitude, 9);
            Assert.Equal(FixQuality.SinglePointFix, gga.FixQuality);
            Assert.Equal(592.3, gga.GetHaeAltitude().Value, 6);
            // satellite count and HDOP are not kept, so they come back empty
            Assert.Equal("$GPGGA,123519.00,4807.03800,N,01131.00000,E,1,,,545.4,M,46.9,M,,,*6A", gga.ToString());
        }

        [Fact]
        public void RmcParsesAndWritesBackWithItsChecksum()
        {
            var rmc = (NmeaMsgRmc)parser.TryParse("$GPRMC,123519.00,A,4807.03800,N,01131.00000,E,022.4,084.4,230394,003.1,W*44");

            Assert.True(rmc.Validity);
            Assert.Equal(new System.DateTime(1994, 3, 23, 12, 35, 19), rmc.UtcTime.Combine(rmc.Date));
            Assert.Equal(22.4, rmc.SpeedOverGroundKnots.Value, 6);
            Assert.Equal("$GPRMC,123519.00,A,4807.03800,N,01131.00000,E,22.40,84.40,230394,,*3F", rmc.ToString());
        }

        [Fact]
        public void GgaWithoutAltitudeHasNoHeight()
        {
            var gga = (NmeaMsgGga)parser.TryParse("$GPGGA,123519.00,4807.03800,N,01131.00000,E,1,08,0.9,,M,46.9,M,,*47");

            Assert.Null(gga.GetHaeAltitude());
        }

        [Fact]
        public void VoidRmcIsWrittenBackVoid()
        {
            var rmc = (NmeaMsgRmc)parser.TryParse("$GPRMC,123519.00,V,4807.03800,N,01131.00000,E,022.4,084.4,230394,003.1,W*53");

            Assert.False(rmc.Validity);
            Assert.Equal("$GPRMC,123519.00,V,4807.03800,N,01131.00000,E,22.40,84.40,230394,,*28", rmc.ToString());
        }

        [Fact]
        public void SentenceWithWrongChecksumIsRefused()
        {
            Assert.Null(parser.TryParse("$GPGGA,123519.00,4807.03800,N,01131.00000,E,1,08,0.9,545.4,M,46.9,M,,*68"));
        }
    }
}
