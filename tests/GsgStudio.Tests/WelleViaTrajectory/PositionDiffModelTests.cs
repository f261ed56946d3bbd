using System;
using System.Collections.Generic;
using System.Linq;
using TortaNia.BaseTypes;
using TortaNia.Services.Converters;
using WelleVia.Editors.Trajectory.GoogleMaps;
using Xunit;

namespace GsgStudio.Tests.WelleViaTrajectory
{
    public class PositionDiffModelTests
    {
        [Fact]
        public void PositionDiffModelGivesErrorsInTheTruePointPlane()
        {
            var truePoint = new GisGeoPointConst(55.5, 37.25, 150);
            var estimated = new EnuPlane(truePoint).EnuToLla(new OrthoPoint(6, 8, 5));
            var start = new DateTime(2020, 1, 1, 10, 0, 0);
            var model = new PositionDiffModel { RelativeTime = false };
            var added = new List<PositionDiffModel.AddedEventArgs>();
            var updates = 0;
            model.Added += (o, e) => added.Add(e);
            model.Updated += (o, e) => updates++;

            model.Add(new List<WaypointTimedPair>
            {
                new WaypointTimedPair(start, truePoint, estimated),
                new WaypointTimedPair(start.AddSeconds(1.5), truePoint, truePoint),
            });

            Assert.Equal(1, updates);
            Assert.Equal(2, model.DataView.Count);
            Assert.Equal(10, added[0].PositionDiff.Error2D, 6);
            Assert.Equal(Math.Sqrt(125), added[0].PositionDiff.Error3D, 6);
            Assert.Equal(0, added[1].PositionDiff.Error3D, 6);
            Assert.Equal(start.AddSeconds(1.5), added[1].PositionDiff.Time);
            Assert.Equal(TimeSpan.FromSeconds(1.5), model.GetRelativeTime(added[1].PositionDiff));
        }

        [Fact]
        public void ECallStatisticsAreArcLengthsAndThe95PercentileIsBelowTheMaximum()
        {
            // At the equator one arc second of latitude is about 30.7 m; point k is k arc seconds
            // north of the true point.
            var model = new ECallPositionDiffModel();
            var truePoint = new GisGeoPointConst(0, 0, 0);
            var start = new DateTime(2020, 1, 1);
            model.Add(Enumerable.Range(1, 20).Select(k =>
                new WaypointTimedPair(start.AddSeconds(k), truePoint, new GisGeoPointConst(k / 3600.0, 0, 0))).ToList());

            Assert.InRange(model.GetPositionErrorStatistics().MeanLatitudeErrorMeters, 10.5 * 30.70, 10.5 * 30.73);
            var unr144 = model.GetUnr144PositionErrorStatistics();
            Assert.InRange(unr144.UpperPercentile, 19 * 30.70, 19 * 30.73);
            Assert.InRange(unr144.Max, 20 * 30.70, 20 * 30.73);
        }
    }
}
