using System;
using System.Collections.Concurrent;
using TalriTiaAppUtilities.StateMachine;
using TalriTiaAppUtilities.Time;
using TortaNia.BaseTypes;
using WelleVia.Remote.Device.Control;
using Xunit;

namespace GsgStudio.Tests.WelleViaRemote
{
    public class ScenarioRunnerTests
    {
        private class Equipment : IGsgEquipmentProvider
        {
            public IGsgInterface Gsg { get; set; }
        }

        private static T Next<T>(BlockingCollection<T> items, Func<T, bool> match)
        {
            T item;
            while (items.TryTake(out item, TimeSpan.FromSeconds(10)))
            {
                if (match(item))
                    return item;
            }
            throw new TimeoutException();
        }

        /// <summary>
        /// The emulator takes 5 s to start a scenario.
        /// </summary>
        [Fact]
        public void RunnerRunsAScenarioOnTheEmulator()
        {
            var time = new MonotonicTimeMachine();
            var runner = new ScenarioRunner(new Equipment { Gsg = new GsgEmulator(time) }, time, new ScenarioRunnerPluginBase[0]);
            var worker = new BackgroundComponentWorker(time, "ScenarioRunnerTest");
            runner.AssignToWorker(worker);
            var statuses = new BlockingCollection<ScenarioStatusInfo>();
            var updates = new BlockingCollection<ScenarioExecutionInfoUpdate>();
            GisNmeaPoint position = null;
            runner.ScenarioExtendedRunningStatusChanged += statuses.Add;
            runner.ScenarioExecutionInfoUpdated += updates.Add;
            runner.PositionUpdated += point => position = point;
            worker.Start();

            runner.SetActive(new ScenarioRunnerSettings { ScenarioName = "ecall_static.scen", DirectStartNoArming = true });
            Assert.Equal("ecall_static.scen", Next(statuses, s => s.IsRunning).File.ScenarioFile);
            var first = Next(updates, u => true);
            Next(updates, u => true);
            runner.SetActive(null);
            Next(statuses, s => !s.IsRunning);
            var last = Next(updates, u => !u.SignalGenerationIsActive);
            worker.Stop();

            Assert.True(first.SignalGenerationIsActive && first.SignalGenerationIsActiveChanged);
            Assert.Equal(new DateTime(2017, 10, 4, 10, 0, 0), first.TimeGps.ScenarioDateTime.AddSeconds(-first.TimeGps.ScenarioElapsedTime.TotalSeconds), TimeSpan.FromMilliseconds(1));
            Assert.True(last.SignalGenerationIsActiveChanged);
            Assert.Equal(42.2677, position.Pos.Latitude, 3);
        }
    }
}
