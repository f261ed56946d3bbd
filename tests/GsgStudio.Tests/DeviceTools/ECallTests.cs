using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using TalriTiaAppUtilities.ComPort;
using WelleVia.Remote.ECall;
using WelleVia.Remote.Receiver;
using Xunit;

namespace GsgStudio.Tests.DeviceTools
{
    [Collection(DeviceToolsCollection.Name)]
    public class ECallTests
    {
        private readonly UnitStub unit;

        public ECallTests(UnitStub unit)
        {
            this.unit = unit;
        }

        private static void WaitFor(BlockingCollection<ECallLogRecord> log, string message)
        {
            ECallLogRecord record;
            while (log.TryTake(out record, TimeSpan.FromSeconds(15)))
            {
                Assert.NotEqual(ECallLogRecordType.Error, record.Type);
                if (record.Message.StartsWith(message))
                    return;
            }
            throw new TimeoutException(message);
        }

        /// <summary>
        /// Runs the manager's start or stop worker, as the test window's progress dialog does.
        /// </summary>
        private static void Run(BackgroundWorker worker)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            worker.RunWorkerCompleted += (o, e) => { error = e.Error; done.Set(); };
            worker.RunWorkerAsync();
            Assert.True(done.Wait(TimeSpan.FromSeconds(30)));
            if (error != null)
                throw error;
        }

        /// <summary>
        /// Starts the tests of the suite with the receiver at the other end of the pseudo-terminal,
        /// cold-started by script, as the test window does.
        /// </summary>
        private ECallManager Start(ECallConfig suite, BlockingCollection<ECallLogRecord> log)
        {
            var manager = new ECallManager(new SynchronizationContext());
            manager.LogNotification += log.Add;
            var coldStart = new ReceiverColdRestartConfig { ReceiverScript = "send_ascii $PCOLD" };
            Run(manager.SetRunning(new ECallManager.Config
            {
                NmeaConnection = new ComPortConnectionParams(unit.ReceiverPort, new ComPortSettings()),
                ReceiverColdRestater = coldStart.CreateColdRestarter(),
                GsgConnectionString = unit.Resource,
                TestSuiteConfig = suite
            }));
            return manager;
        }

        /// <summary>
        /// The first step of the eCall time-to-first-fix test: the receiver is cold-started, the
        /// built-in scenario starts and the receiver gets its fix. The unit's NMEA is saved one
        /// sentence a line.
        /// </summary>
        [Fact]
        public void ECallTestRunsItsFirstStepWithTheReceiver()
        {
            var log = new BlockingCollection<ECallLogRecord>();
            var suite = new ECallConfig { Standard = ECallStandard.ECall };
            suite.TimeToFirstFixTestsConfig.Minus130DbmEnabled = true;
            suite.TimeToFirstFixTestsConfig.Iterations = 1;
            suite.CommonOptionsConfig.DataLogFolder = Path.Combine(unit.Root, "ecall");
            Directory.CreateDirectory(suite.CommonOptionsConfig.DataLogFolder);
            var manager = Start(suite, log);
            try
            {
                WaitFor(log, "Receiver cold start procedure completed");
                WaitFor(log, "Scenario started");
                WaitFor(log, "Navigation solution received");
            }
            finally
            {
                Run(manager.SetRunning(null));
            }
            Assert.Empty(manager.GetExceptionsList());
            string[] lines = File.ReadAllText(Directory.GetFiles(suite.CommonOptionsConfig.DataLogFolder, "*_gsg.nmea").Single()).Split('\n');
            Assert.True(lines.Length > 2);
            Assert.All(lines.Take(lines.Length - 1), line => Assert.Matches(@"^\$GP(RMC|GGA),[^$]*\*[0-9A-F]{2}\r$", line));
        }

        /// <summary>
        /// The eCall static GPS test, cut to 12 s: the unit's and the receiver's positions pair on
        /// their times, and the verdict comes from their horizontal error.
        /// </summary>
        [Fact]
        public void ECallStaticTestPairsTheUnitAndReceiverPositions()
        {
            var log = new BlockingCollection<ECallLogRecord>();
            var suite = new ECallConfig { Standard = ECallStandard.ECall };
            suite.StaticTestsConfig.GpsOnlyEnabled = true;
            suite.StaticTestsConfig.Overrides.ScenarioDurationOverriden = TimeSpan.FromSeconds(12);
            var manager = Start(suite, log);
            try
            {
                WaitFor(log, "Test passed");
            }
            finally
            {
                Run(manager.SetRunning(null));
            }
        }
    }
}
