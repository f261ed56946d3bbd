using System;
using System.IO;
using System.Linq;
using System.Threading;
using WelleVia.Remote.Recorder;
using Xunit;

namespace GsgStudio.Tests.DeviceTools
{
    [Collection(DeviceToolsCollection.Name)]
    public class RecorderTests
    {
        private readonly UnitStub unit;

        public RecorderTests(UnitStub unit)
        {
            this.unit = unit;
        }

        /// <summary>
        /// As the recorder window joins them: NMEA, RSG and satellite streams into files.
        /// </summary>
        [Fact]
        public void RecorderRecordsARunningScenarioToItsFiles()
        {
            unit.SelectScenario("record.scen");
            string dir = Path.Combine(unit.Root, "records");
            Directory.CreateDirectory(dir);
            var source = new GsgUnitRecordSource(unit.Resource, 3000) { RestartScenarioIfRunning = true, StopScenarioAtEnd = true };
            var retrievers = new ILogRetriever[]
            {
                new NmeaLogRetriever(),
                new AdvancedRsgLogRetriever(Enum.GetValues(typeof(RsgLogFieldType)).Cast<RsgLogFieldType>(), GsgUnitRecordSource.RsgType.center),
                new AdvancedSatLogRetriever(Enum.GetValues(typeof(SatelliteLogFieldType)).Cast<SatelliteLogFieldType>())
            };
            for (int i = 0; i < retrievers.Length; i++)
            {
                var stream = new UnitDataLogRecordStream(retrievers[i]);
                stream.AddSink(new FileSink(Path.Combine(dir, i + ".log")));
                source.AddRecordStream(stream);
            }
            var task = new RecordTask2(source);
            var running = new ManualResetEventSlim();
            task.StateChanged += state => { if (state == RecordSource2.AcquireState.Running) running.Set(); };

            task.Start();
            Assert.True(running.Wait(TimeSpan.FromSeconds(10)));
            Thread.Sleep(2500);
            task.Stop();
            task.Wait();
            source.Dispose();

            Assert.Null(task.GetException());
            string[] nmea = File.ReadAllLines(Path.Combine(dir, "0.log")), rsg = File.ReadAllLines(Path.Combine(dir, "1.log")),
                sat = File.ReadAllLines(Path.Combine(dir, "2.log"));
            Assert.True(nmea.Count(l => l.StartsWith("$GPRMC")) >= 3);
            Assert.True(rsg.Length > 10);
            Assert.DoesNotContain("<Not_found>", rsg[1]);
            Assert.Contains(sat, l => l.Contains("G"));
        }
    }
}
