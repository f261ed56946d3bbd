using System;
using System.Collections.Concurrent;
using System.ComponentModel;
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
        /// The first step of the eCall time-to-first-fix test: the receiver (at the other end of the
        /// pseudo-terminal) is cold-started by script, the built-in scenario starts and the receiver
        /// gets its fix.
        /// </summary>
        [Fact]
        public void ECallTestRunsItsFirstStepWithTheReceiver()
        {
            var manager = new ECallManager(new SynchronizationContext());
            var log = new BlockingCollection<ECallLogRecord>();
            manager.LogNotification += log.Add;
            var suite = new ECallConfig { Standard = ECallStandard.ECall };
            suite.TimeToFirstFixTestsConfig.Minus130DbmEnabled = true;
            suite.TimeToFirstFixTestsConfig.Iterations = 1;
            var coldStart = new ReceiverColdRestartConfig { ReceiverScript = "send_ascii $PCOLD" };

            Run(manager.SetRunning(new ECallManager.Config
            {
                NmeaConnection = new ComPortConnectionParams(unit.ReceiverPort, new ComPortSettings()),
                ReceiverColdRestater = coldStart.CreateColdRestarter(),
                GsgConnectionString = unit.Resource,
                TestSuiteConfig = suite
            }));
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
        }
    }
}
