using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using TalriTiaAppUtilities.StateMachine;
using TalriTiaAppUtilities.Time;
using TalriTiaNmea.BaseTypes;
using TalriTiaNmea.Services.Messages;
using TortaNia.BaseTypes;
using WelleVia.Remote.Receiver;
using Xunit;

namespace GsgStudio.Tests.WelleViaRemoteB
{
    public class ReceiverTests
    {
        private static readonly string[] FixLines =
        {
            "$GPGGA,120000.00,5545.0000,N,03737.0000,E,1,08,0.9,150.0,M,14.0,M,,*6E",
            "$GPRMC,120000.00,A,5545.0000,N,03737.0000,E,0.00,0.00,100124,,*37",
            "$GPGGA,120001.00,5545.0000,N,03737.0000,E,1,08,0.9,150.0,M,14.0,M,,*6F",
            "$GPRMC,120001.00,A,5545.0000,N,03737.0000,E,0.00,0.00,100124,,*36",
        };

        private static readonly string[] NoFixLines =
        {
            "$GPGGA,120000.00,,,,,0,00,,,M,,M,,*4B",
            "$GPRMC,120000.00,V,,,,,,,100124,,*1A",
        };

        /// <summary>
        /// Receiver under test that hands out the lines queued for it, once.
        /// </summary>
        private class QueuedLinesReceiver : IReceiver
        {
            private readonly Queue<string> lines = new Queue<string>();

            public QueuedLinesReceiver(IEnumerable<string> lines)
            {
                foreach (var line in lines) this.lines.Enqueue(line);
            }

            public bool ColdRestartSupported { get { return false; } }
            public void SetConnected(bool connected) { }
            public void ColdRestart() { }
            public void Flush() { }

            public IList<string> ReadNmea(Stream rawDataStreamToWrite = null)
            {
                lock (lines)
                {
                    var read = new List<string>(lines);
                    lines.Clear();
                    return read;
                }
            }
        }

        [Fact]
        public void ReceiverControllerReportsPositionFixFromNmea()
        {
            var timeProvider = new MonotonicTimeMachine();
            var worker = new BackgroundComponentWorker(timeProvider, "ReceiverWorker");
            var controller = new ReceiverController(timeProvider);
            controller.AssignToWorker(worker);

            var fixReported = new ManualResetEventSlim();
            PositionFixInfo fix = default(PositionFixInfo);
            GisNmeaPoint position = null;
            controller.PositionUpdated += p => { if (p != null) position = p; };
            controller.PositionFixStatusChanged += info =>
            {
                if (info.IsSolutionAvailable())
                {
                    fix = info;
                    fixReported.Set();
                }
            };

            // As in ECallManager, activation comes after the worker's first pass has put the
            // controller in standby.
            var standby = new ManualResetEventSlim();
            controller.RunningStatusChanged += running => { if (!running) standby.Set(); };
            worker.Start();
            try
            {
                Assert.True(standby.Wait(TimeSpan.FromSeconds(10)));
                controller.SetReceiver(new QueuedLinesReceiver(FixLines));
                controller.SetActive(new ReceiverControllerSettings { NoAutoColdRestart = true });
                Assert.True(fixReported.Wait(TimeSpan.FromSeconds(10)));
            }
            finally
            {
                controller.SetActive(null);
                worker.Stop();
            }

            Assert.Equal(FixQuality.SinglePointFix, fix.Fix.FixQuality);
            Assert.True(fix.IsSolutionAvailableAndActual());
            Assert.NotNull(position);
        }

        [Fact]
        public void LineFilterWildcardsStandForAnyRunAndAnyOneCharacter()
        {
            Regex re;
            Assert.True(ReceiverConfig.GetLineFilterRegex("G*GA,", false, out re));
            Assert.Matches(re, FixLines[0]);
            Assert.DoesNotMatch(re, FixLines[1]);

            Assert.True(ReceiverConfig.GetLineFilterRegex("GP?MC", false, out re));
            Assert.Matches(re, FixLines[1]);
            Assert.DoesNotMatch(re, FixLines[0]);
        }

        [Fact]
        public void ColdStartCountsAsFailedOnlyWhenTheFixSurvivesTheRestart()
        {
            var detector = new ColdStartFailureHeuristicDetector();
            detector.Feed(ColdStartFailureHeuristicDetector.Stage.Modem, FixLines);
            detector.Feed(ColdStartFailureHeuristicDetector.Stage.NoModem, FixLines);
            Assert.True(detector.CheckColdStartFailure());

            detector.Reset();
            detector.Feed(ColdStartFailureHeuristicDetector.Stage.Modem, FixLines);
            detector.Feed(ColdStartFailureHeuristicDetector.Stage.NoModem, NoFixLines);
            Assert.False(detector.CheckColdStartFailure());
        }
    }
}
