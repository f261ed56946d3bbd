using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace TalriTiaAppUtilities.StateMachine
{
    /// <summary>
    /// Starts and stops a group of workers around a session. Start: BeforeStart, the workers
    /// start, AfterWorkersStart. Stop: BeforeStop, then it waits until the components report
    /// they are no longer working (OnWorkingStateChanged(false)), the workers stop, AfterStop.
    /// Both run in the BackgroundWorker that SetWorkingModeAsync returns, not yet started.
    /// </summary>
    public class BackgroundComponentAwaiter
    {
        private readonly List<BackgroundComponentWorker> workers = new List<BackgroundComponentWorker>();
        private readonly ManualResetEvent notWorking = new ManualResetEvent(true);
        private volatile bool isWorking;

        public event Action<object> BeforeStart;
        public event Action<object> AfterWorkersStart;
        public event Action<object> BeforeStop;
        public event Action<object> AfterStop;

        public bool IsWorking { get { return isWorking; } }

        public void AddWorker(BackgroundComponentWorker worker)
        {
            workers.Add(worker);
        }

        /// <summary>
        /// The components' own working state, as they report it.
        /// </summary>
        public void OnWorkingStateChanged(bool working)
        {
            if (working)
            {
                notWorking.Reset();
            }
            else
            {
                notWorking.Set();
            }
        }

        public BackgroundWorker SetWorkingModeAsync(bool enabled, object userObject)
        {
            var bw = new BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                if (enabled)
                {
                    Start(userObject);
                }
                else
                {
                    Stop(userObject);
                }
            };
            return bw;
        }

        private void Start(object userObject)
        {
            BeforeStart?.Invoke(userObject);
            foreach (var worker in workers)
            {
                worker.Start();
            }
            isWorking = true;
            AfterWorkersStart?.Invoke(userObject);
        }

        private void Stop(object userObject)
        {
            try
            {
                BeforeStop?.Invoke(userObject);
                notWorking.WaitOne();
            }
            finally
            {
                foreach (var worker in workers)
                {
                    worker.Stop();
                }
                isWorking = false;
                AfterStop?.Invoke(userObject);
            }
        }
    }
}
