using System;
using System.Collections.Generic;
using TalriTiaAppUtilities.StateMachine;
using TalriTiaAppUtilities.Time;
using Xunit;

namespace GsgStudio.Tests.TalriTiaAppUtilities
{
    public class StateMachineTests
    {
        [Fact]
        public void StandardMachineStartsAndStopsOnRequests()
        {
            var sm = new StandardStateMachine("Test", new FakeTimeMachine());
            var seen = new List<string>();
            sm.Starting += () => seen.Add("Starting");
            sm.Started += () => seen.Add("Started");
            sm.Stopping += () => seen.Add("Stopping");
            sm.ActiveModeChanged += a => seen.Add("Active=" + a);
            sm.SetAbleToRun(true);
            sm.SetAllowedToRun(true);
            sm.RequestEnabledMode(true);

            sm.Process();
            Assert.False(sm.IsActive());
            sm.RequestRunningModeChange(true);
            sm.Process();
            Assert.True(sm.IsActive());
            Assert.False(sm.IsRunning());
            sm.SetActualRunningState(true);
            sm.Process();
            Assert.True(sm.IsRunning());

            sm.RequestRunningModeChange(false);
            sm.Process();
            Assert.True(sm.IsActive());
            sm.SetActualRunningState(false);
            sm.Process();
            Assert.False(sm.IsActive());
            Assert.Equal(new[] { "Active=True", "Starting", "Started", "Stopping", "Active=False" }, seen);
        }

        [Fact]
        public void HandlerErrorIsReportedAndStopsTheMachine()
        {
            var sm = new StandardStateMachine2("Test", new FakeTimeMachine());
            Exception error = null;
            sm.ErrorHappened += e => error = e;
            sm.Started += () => throw new InvalidOperationException("boom");
            sm.SetAbleToRun(true);
            sm.SetAllowedToRun(true);
            sm.RequestEnabledMode(true);
            sm.RequestRunningModeChange(true);
            sm.Process();
            sm.SetActualRunningState(true);
            sm.Process();
            Assert.Equal("boom", error.Message);
            Assert.False(sm.IsRunning());
            sm.SetActualRunningState(false);
            sm.Process();
            Assert.False(sm.IsActive());
        }

        [Fact]
        public void EventFuncGroupPicksTheMatchingHandler()
        {
            var go = new ExecutorEvent("go");
            var other = new ExecutorEvent("other");
            var target = new ExecutorSimpleState("Target");
            int updates = 0;
            var handler = EventFunc.Group(
                go.IfEventIs().Then(target),
                EventFunc.IfNullEvent().ThenDo(() => updates++));
            Assert.Same(target, handler(go));
            Assert.Null(handler(other));
            Assert.Null(handler(null));
            Assert.Equal(1, updates);
        }

        [Fact]
        public void IntervalTrackerPassesAtOnceWithoutMarkThenAfterInterval()
        {
            var t0 = new DateTime(2020, 1, 1);
            var tracker = new TimeIntervalTracker(10);
            Assert.True(tracker.CheckInterval(t0));
            Assert.False(tracker.CheckInterval(t0.AddSeconds(9)));
            Assert.True(tracker.CheckInterval(t0.AddSeconds(10), false));
            Assert.True(tracker.CheckInterval(t0.AddSeconds(10)));
            Assert.False(tracker.CheckInterval(t0.AddSeconds(15)));
        }

        [Fact]
        public void WorkerRunsSentActionsOnItsThreadAndProcessesAttachedCore()
        {
            var worker = new BackgroundComponentWorker(new MonotonicTimeMachine(), "TestWorker");
            var core = new CountingCore();
            worker.Attach(core);
            worker.Start();
            int threadId = 0;
            worker.SendAction(() => threadId = System.Threading.Thread.CurrentThread.ManagedThreadId);
            Assert.NotEqual(System.Threading.Thread.CurrentThread.ManagedThreadId, threadId);
            Assert.Throws<InvalidOperationException>(() => worker.SendAction(() => throw new InvalidOperationException()));
            worker.Stop();
            Assert.True(core.Initialized && core.Processed > 0 && core.CleanedUp);
        }

        private class CountingCore : IProcessable
        {
            public bool Initialized, CleanedUp;
            public int Processed;
            public TimeSpan ProcessPeriod => TimeSpan.FromMilliseconds(1);
            public void InitProcessible() { Initialized = true; }
            public void Process() { Processed++; }
            public void CleanupProcessible() { CleanedUp = true; }
        }
    }
}
