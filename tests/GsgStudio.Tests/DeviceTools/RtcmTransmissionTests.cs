using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using WelleVia.Remote.Recorder;
using Xunit;

namespace GsgStudio.Tests.DeviceTools
{
    [Collection(DeviceToolsCollection.Name)]
    public class RtcmTransmissionTests
    {
        private readonly UnitStub unit;

        public RtcmTransmissionTests(UnitStub unit)
        {
            this.unit = unit;
        }

        /// <summary>
        /// As the RTCM transmission window joins them, with only the file output on.
        /// </summary>
        [Fact]
        public void RtcmTransmissionWritesFramesToAFile()
        {
            unit.SelectScenario("rtcm.scen");
            string file = Path.Combine(unit.Root, "out.rtcm");
            var stream = new UnitDataLogRecordStream(new RtcmLogRetriever(TimeSpan.FromSeconds(1)));
            stream.AddSink(new DelayProxySink(new SplitterProxySink(new HexToBinaryFileSink(file)), TimeSpan.Zero));
            var source = new GsgUnitRecordSource(unit.Resource, 3000);
            source.AddRecordStream(stream);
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
            // Frames: 0xD3, 10-bit length, the message (its number in the first 12 bits), CRC.
            byte[] data = File.ReadAllBytes(file);
            var messages = new List<int>();
            for (int i = 0; i < data.Length; i += 6 + ((data[i + 1] & 3) << 8 | data[i + 2]))
            {
                Assert.Equal(0xD3, data[i]);
                messages.Add(data[i + 3] << 4 | data[i + 4] >> 4);
            }
            Assert.True(messages.Count >= 4);
            Assert.Equal(new[] { 1005, 1013 }, messages.GetRange(0, 2));
        }
    }
}
