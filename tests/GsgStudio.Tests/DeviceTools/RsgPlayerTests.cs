using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GsgUi.Translation;
using WelleVia.Editors.Trajectory.Rsg;
using WelleVia.Remote.Device.Control;
using WelleVia.Remote.Recorder;
using Xunit;

namespace GsgStudio.Tests.DeviceTools
{
    [Collection(DeviceToolsCollection.Name)]
    public class RsgPlayerTests
    {
        private readonly UnitStub unit;

        public RsgPlayerTests(UnitStub unit)
        {
            this.unit = unit;
        }

        /// <summary>
        /// As the RSG player window joins them: the .traj read into a model, played by the
        /// player's record source (internal to GsgUi) in a record task. A second connection
        /// follows the unit's position meanwhile.
        /// </summary>
        [Fact]
        public void RsgPlayerPlaysATrajectoryAndTheUnitFollowsIt()
        {
            unit.SelectScenario("rsg.scen");
            var written = new RsgModel();
            written.SetItems(new List<RsgModelItem>
            {
                RsgModel.CreateModelItem(new PositionCommand(TimeSpan.Zero, 55.5, 37.25, 150)),
                RsgModel.CreateModelItem(new HeadingCommand(TimeSpan.Zero, 90)),
                RsgModel.CreateModelItem(new SpeedCommand(TimeSpan.Zero, 10)),
                RsgModel.CreateModelItem(new SpeedCommand(TimeSpan.FromSeconds(2), 0)),
                RsgModel.CreateModelItem(new HeadingCommand(TimeSpan.FromSeconds(3), 0)),
            }, TimeSpan.FromSeconds(3));
            string traj = Path.Combine(unit.Root, "east.traj");
            RsgFileWriter.Write(traj, written);
            var model = new RsgModel();
            RsgFileReader.Read(traj, model, null);

            Type type = typeof(GsgUiTranslation).Assembly.GetType("GsgUi.Remote.RsgPlayer.PlayerRecordSource", true);
            var source = (RecordSource)Activator.CreateInstance(type, unit.Resource);
            type.GetMethod("SetRsgModel").Invoke(source, new object[] { model });
            var task = new RecordTask(source);
            var observer = new GsgRealUnit(unit.Resource);
            observer.Connect(3000);
            RsgDataBundle last = observer.GetRsgData();

            var done = new ManualResetEventSlim();
            task.TaskEnd += error => done.Set();

            task.Start();
            while (!done.Wait(100))
            {
                RsgDataBundle data = observer.GetRsgData();
                if (data.TimeStamp > last.TimeStamp)
                    last = data;
            }
            task.Wait();
            observer.Disconnect();

            Assert.Null(task.GetException());
            Assert.Equal(55.5, last.Position.Latitude, 4);
            // Two seconds at 10 m/s east, then stopped: about 20 m, 0.00032 degrees here.
            Assert.InRange(last.Position.Longitude, 37.2503, 37.2506);
            Assert.Equal(0, last.SpeedOverGround);
        }
    }
}
