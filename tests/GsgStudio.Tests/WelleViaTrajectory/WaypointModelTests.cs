using System;
using System.Linq;
using TalriTiaAppUtilities.UndoRedo;
using TortaNia.BaseTypes;
using TortaNia.Services.Converters;
using WelleVia.Editors.Trajectory.GoogleMaps;
using Xunit;

namespace GsgStudio.Tests.WelleViaTrajectory
{
    public class WaypointModelTests
    {
        [Fact]
        public void DeletedPointLeavesNoTimeHoleAndUndoBringsItsTimesBack()
        {
            // Four points 100 m apart going north at 10 m/s: times 0, 10, 20, 30 s.
            var plane = new EnuPlane(new GisGeoPointConst(55.5, 37.25, 150));
            var points = Enumerable.Range(0, 4)
                .Select(i => new GisWaypoint(plane.EnuToLla(new OrthoPoint(0, 100 * i, 0)), 10, TimeSpan.FromSeconds(10 * i)))
                .ToList();
            var model = new WaypointModel();
            var manager = new UndoRedoManager();
            model.SetUndoRedoManager(manager, null);
            model.SetTrajectory(points);
            var before = model.Points.Select(p => p.Time.TotalSeconds).ToList();
            Assert.Equal(30, before[3], 2);

            model.Delete(1);

            // The next point is re-timed by distance and speed, the one after keeps its gap.
            Assert.Equal(new[] { 0.0, 20, 30 }, model.Points.Select(p => Math.Round(p.Time.TotalSeconds, 2)));
            Assert.True(model.CheckModelConsistent());

            manager.Undo();

            Assert.Equal(4, model.Count);
            for (var i = 0; i < 4; i++)
                Assert.Equal(before[i], model.Points[i].Time.TotalSeconds, 3);
            Assert.True(model.CheckModelConsistent());
        }
    }
}
