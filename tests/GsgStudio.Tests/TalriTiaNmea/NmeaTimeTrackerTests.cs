using System;
using TalriTiaNmea.Messages;
using TalriTiaNmea.Services.Messages;
using Xunit;

namespace GsgStudio.Tests.TalriTiaNmea
{
    // Parsed messages fed to the time tracker, as the trajectory reader and the trackers do.
    public class NmeaTimeTrackerTests
    {
        private readonly NmeaMsgParser parser = new NmeaMsgParser { CheckCrc = true };
        private readonly NmeaTimeTracker tracker = new NmeaTimeTracker();

        private NmeaTimeTracker.TimeTrackingResult Feed(string sentence)
        {
            NmeaMsg msg = parser.TryParse(sentence);
            Assert.NotNull(msg);
            return tracker.Feed(msg);
        }

        [Fact]
        public void NewTimeStartsAnEpochAndSameTimeJoinsIt()
        {
            Feed("$GPRMC,120000.00,A,4807.03800,N,01131.00000,E,0.0,0.0,230324,,*36");
            var sameEpoch = Feed("$GPGGA,120000.00,4807.03800,N,01131.00000,E,1,08,0.9,545.4,M,46.9,M,,*67");
            var nextEpoch = Feed("$GPGGA,120001.00,4807.03800,N,01131.00000,E,1,08,0.9,545.4,M,46.9,M,,*66");

            Assert.Null(sameEpoch.EpochChange);
            Assert.True(nextEpoch.EpochChange.StepMonotonic);
            Assert.Equal(TimeSpan.FromSeconds(1), nextEpoch.EpochChange.TimeStep);
            // the GGA takes its date from the RMC before it
            Assert.Equal(new DateTime(2024, 3, 23, 12, 0, 1), tracker.CurrentDateTime);
        }

        [Fact]
        public void TimeGoingBackIsReportedAsJump()
        {
            NmeaTimeTracker.TimeJumpInfo jump = null;
            tracker.TimeJumpedBack += info => jump = info;

            Feed("$GPRMC,120005.00,A,4807.03800,N,01131.00000,E,0.0,0.0,230324,,*33");
            var result = Feed("$GPRMC,120002.00,A,4807.03800,N,01131.00000,E,0.0,0.0,230324,,*34");

            Assert.False(result.EpochChange.Forward);
            Assert.True(result.HasLostTimeTracking());
            Assert.Equal(TimeSpan.FromSeconds(-3), jump.TimeDiff);
            Assert.Equal(3, jump.PresumableLeapSecondsDiff);
        }

        [Fact]
        public void DateOneGpsEraEarlyIsCorrected()
        {
            GpsEraDateTimeCorrector.CorrectionInfo correction = null;
            tracker.GpsEraCorrectionApplied += info => correction = info;
            tracker.ReferenceTimeUtc = new DateTime(2024, 3, 23, 12, 0, 0, DateTimeKind.Utc);

            // 2004-08-07 is 1024 weeks before 2024-03-23
            Feed("$GPRMC,120000.00,A,4807.03800,N,01131.00000,E,0.0,0.0,070804,,*39");

            Assert.Equal(new DateTime(2024, 3, 23, 12, 0, 0), tracker.CurrentDateTime);
            Assert.Equal(GpsEraDateTimeCorrector.TimeCorrectionAction.Adjust, correction.CorrectionActionTaken);
            Assert.Equal(DateTimeDiffExaminer.DateTimeDiffConclusion.WrongDate, correction.TimeDiffExplanation);
            Assert.Equal(TimeSpan.FromDays(7 * 1024), correction.CorrectionForGpsEra);
        }
    }
}
