using System;
using System.Collections.Generic;
using System.Threading;
using TalriTiaAppUtilities.Time;

namespace TalriTiaAppUtilities.StateMachine
{
    /// <summary>
    /// A thread that runs posted actions and processes the attached components: each one is
    /// initialized when the thread starts, processed every ProcessPeriod and cleaned up when it
    /// stops. Components attached to one worker never run at the same time.
    /// </summary>
    public class BackgroundComponentWorker
    {
        private readonly ITimeProvider timeProvider;
        private readonly string name;
        private readonly List<IProcessable> processables = new List<IProcessable>();
        private readonly Dictionary<IProcessable, DateTime> nextProcessTimes = new Dictionary<IProcessable, DateTime>();
        private readonly Queue<Action> actions = new Queue<Action>();
        private Thread thread;
        private volatile bool stopRequested;

        public BackgroundComponentWorker(ITimeProvider timeProvider, string name)
        {
            this.timeProvider = timeProvider;
            this.name = name;
        }

        public void Attach(IProcessable processable)
        {
            lock (actions)
            {
                processables.Add(processable);
            }
        }

        public void Start()
        {
            if (thread != null)
            {
                return;
            }
            stopRequested = false;
            thread = new Thread(Run) { Name = name, IsBackground = true };
            thread.Start();
        }

        /// <summary>
        /// Runs the actions already posted, cleans the components up and waits for the thread.
        /// </summary>
        public void Stop()
        {
            Thread t = thread;
            if (t == null)
            {
                return;
            }
            lock (actions)
            {
                stopRequested = true;
                Monitor.PulseAll(actions);
            }
            if (t != Thread.CurrentThread)
            {
                t.Join();
            }
            thread = null;
        }

        /// <summary>
        /// Queues the action for the worker's thread and returns at once.
        /// </summary>
        public void PostAction(Action action)
        {
            lock (actions)
            {
                actions.Enqueue(action);
                Monitor.PulseAll(actions);
            }
        }

        /// <summary>
        /// Runs the action on the worker's thread and waits for it; an exception it throws is
        /// thrown here. Called on the worker's own thread, or while it doesn't run, the action
        /// runs at once.
        /// </summary>
        public void SendAction(Action action)
        {
            if (thread == null || Thread.CurrentThread == thread)
            {
                action();
                return;
            }
            Exception error = null;
            using (var done = new ManualResetEvent(false))
            {
                PostAction(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    done.Set();
                });
                done.WaitOne();
            }
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// Throws when called from another thread than the running worker's.
        /// </summary>
        public void CheckThreadId()
        {
            if (thread != null && Thread.CurrentThread != thread)
            {
                throw new InvalidOperationException(string.Format("Called outside the worker thread \"{0}\"", name));
            }
        }

        private void Run()
        {
            foreach (var p in GetProcessables())
            {
                p.InitProcessible();
            }
            while (true)
            {
                // Components are processed first, so each one's first pass comes before any
                // request posted to it.
                TimeSpan wait = ProcessDue();
                Action action = null;
                lock (actions)
                {
                    if (actions.Count > 0)
                    {
                        action = actions.Dequeue();
                    }
                    else if (stopRequested)
                    {
                        break;
                    }
                    else
                    {
                        Monitor.Wait(actions, wait);
                    }
                }
                action?.Invoke();
            }
            foreach (var p in GetProcessables())
            {
                p.CleanupProcessible();
            }
        }

        /// <summary>
        /// Processes every component whose time has come; gives the time until the next one.
        /// </summary>
        private TimeSpan ProcessDue()
        {
            TimeSpan wait = TimeSpan.FromMilliseconds(100);
            foreach (var p in GetProcessables())
            {
                DateTime now = timeProvider.Time;
                DateTime next;
                if (!nextProcessTimes.TryGetValue(p, out next) || now >= next)
                {
                    p.Process();
                    next = now + p.ProcessPeriod;
                    nextProcessTimes[p] = next;
                }
                TimeSpan left = next - now;
                if (left < wait)
                {
                    wait = left < TimeSpan.Zero ? TimeSpan.Zero : left;
                }
            }
            return wait;
        }

        private IProcessable[] GetProcessables()
        {
            lock (actions)
            {
                return processables.ToArray();
            }
        }
    }
}
