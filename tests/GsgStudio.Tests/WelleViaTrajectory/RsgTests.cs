using System;
using System.Collections.Generic;
using System.IO;
using TalriTiaAppUtilities.UndoRedo;
using TortaNia.BaseTypes;
using WelleVia.Editors.Trajectory.GoogleMaps;
using WelleVia.Editors.Trajectory.Rsg;
using Xunit;

namespace GsgStudio.Tests.WelleViaTrajectory
{
    public class RsgTests
    {
        private static RsgModel CreateModel()
        {
            var model = new RsgModel();
            model.StartPosition = new GisGeoPointConst(55.5, 37.25, 150);
            model.SetItems(new List<RsgModelItem>
            {
                RsgModel.CreateModelItem(new SpeedCommand(TimeSpan.Zero, 10)),
                RsgModel.CreateModelItem(new HeadingCommand(TimeSpan.Zero, 90)),
                RsgModel.CreateModelItem(new SpeedCommand(TimeSpan.FromSeconds(10), 5)),
            }, TimeSpan.FromSeconds(20));
            return model;
        }

        [Fact]
        public void TrajFileRoundTrips()
        {
            var model = CreateModel();
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".traj");
            try
            {
                RsgFileWriter.Write(path, model);
                var loaded = new RsgModel();
                RsgFileReader.Read(path, loaded);

                Assert.Equal(model.StartPosition.Latitude, loaded.StartPosition.Latitude, 6);
                Assert.Equal(model.StartPosition.Longitude, loaded.StartPosition.Longitude, 6);
                Assert.Equal(model.StartPosition.Altitude, loaded.StartPosition.Altitude, 2);
                Assert.Equal(TimeSpan.FromSeconds(20), loaded.TimeLength);
                // Padding is not written; the reader puts it back into the gaps.
                Assert.Equal(model.Count, loaded.Count);
                for (var i = 0; i < model.Count; i++)
                {
                    var expected = model.GetItem(i);
                    var actual = loaded.GetItem(i);
                    Assert.Equal(expected.Name, actual.Name);
                    Assert.Equal(expected.StartTime, actual.StartTime);
                    Assert.Equal(expected.TimeLength, actual.TimeLength);
                    var expectedArgs = RsgModel.GetCommandArgumentsList(expected);
                    var actualArgs = RsgModel.GetCommandArgumentsList(actual);
                    Assert.Equal(expectedArgs.Count, actualArgs.Count);
                    for (var a = 0; a < expectedArgs.Count; a++)
                        Assert.Equal(expectedArgs[a].Value, actualArgs[a].Value, 6);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void CommandInsideKeepGoingSplitsItAndUndoJoinsIt()
        {
            var model = CreateModel();
            var manager = new UndoRedoManager();
            model.SetUndoRedoManager(manager, null);

            model.InsertCommand(RsgModel.CreateModelItem(new HeadingCommand(TimeSpan.FromSeconds(4), 180)));

            Assert.Equal(TimeSpan.FromSeconds(4), model.GetItem(2).TimeLength);
            Assert.Equal(TimeSpan.FromSeconds(4), model.GetItem(3).StartTime);
            Assert.Equal(TimeSpan.FromSeconds(6), model.GetItem(4).TimeLength);
            Assert.Equal(TimeSpan.FromSeconds(10), model.GetItem(5).StartTime);
            Assert.Equal(TimeSpan.FromSeconds(20), model.TimeLength);

            manager.Undo();

            Assert.Equal(5, model.Count);
            Assert.Equal(TimeSpan.FromSeconds(10), model.GetItem(2).TimeLength);
            Assert.Equal(TimeSpan.FromSeconds(10), model.GetItem(3).StartTime);
        }

        [Fact]
        public void TracerFollowsStraightLeg()
        {
            var model = new RsgModel();
            model.StartPosition = new GisGeoPointConst(55.5, 37.25, 150);
            model.SetItems(new List<RsgModelItem>
            {
                RsgModel.CreateModelItem(new SpeedCommand(TimeSpan.Zero, 10)),
                RsgModel.CreateModelItem(new HeadingCommand(TimeSpan.Zero, 0)),
            }, TimeSpan.FromSeconds(10));
            var trajectory = new WaypointModel();

            new RsgTrajectoryTracer(model, trajectory).TraceFromTime(TimeSpan.Zero);

            Assert.Equal(TimeSpan.FromSeconds(10), trajectory.Last.Time);
            var distance = (trajectory.Last.OrthoCoord - trajectory.First.OrthoCoord).GetLength();
            Assert.InRange(distance, 99.0, 101.0);
            Assert.True(trajectory.Last.Latitude > trajectory.First.Latitude);
            Assert.True(trajectory.CheckModelConsistent());
        }
    }
}
