using System;
using System.Collections.Generic;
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
    }
}
