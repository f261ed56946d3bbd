/*
 * Drives a derived class's ProcessOnTimer from a System.Timers.Timer: each tick posts work to a
 * BackgroundComponentWorker, which reads the time provider and calls ProcessOnTimer. The timer
 * starts disabled with a one-second interval. Subclasses turn it on through
 * IsTimerProcessingEnabled or SetTimerProcessingEnabled and change the period with
 * SetTimerInterval. A shared flag drops ticks while earlier posted work is still pending, so calls
 * do not pile up on the worker.
 */
using System;
using System.Timers;
using TalriTiaAppUtilities.Time;

namespace TalriTiaAppUtilities.StateMachine
{
    /// <summary>
    /// Используется в простых задачах, когда можно использовать таймер winforms,
    /// например когда остается простая отправка реактивных сообщений.
    /// Подразумевается обновление состояния только для внутренних состояний без запуска эффектов
    /// </summary>
    public abstract class PeriodicComponentBase
    {
        public PeriodicComponentBase(BackgroundComponentWorker worker, ITimeProvider timeProvider)
        {
            this.worker = worker;
            this.timeProvider = timeProvider;

            periodicTimer = new Timer();
            periodicTimer.Interval = 1000;
            periodicTimer.Enabled = false;
            periodicTimer.AutoReset = true;

            TimeIntervalTracker intervalTracker = 
                new TimeIntervalTracker(TimeSpan.FromTicks(1), null);

            // Captured by both the Elapsed handler and the posted action. It is set on the timer
            // thread and cleared in the finally on the worker, so a slow or throwing
            // ProcessOnTimer still lets later ticks through.
            bool inProcess = false;
            
            periodicTimer.Elapsed += (sender, e) =>
            {
                if (inProcess)
                    return;

                inProcess = true;

                if (periodicTimer != null)
                {
                    this.worker.PostAction(() =>
                    {
                        try
                        {
                            var time = this.timeProvider.Time;

                            if (intervalTracker.CheckInterval(time, true))
                            {
                                ProcessOnTimer(time);
                            }
                        }
                        finally
                        {
                            inProcess = false;
                        }
                    });
                }
            };

            // Clearing the field on disposal makes later Elapsed callbacks skip posting work.
            periodicTimer.Disposed += (o, e) => { periodicTimer = null; };
        }

        protected abstract void ProcessOnTimer(DateTime time);

        protected void SetTimerInterval(double intervalSeconds)
        {
            // Timer intervals are in milliseconds, so 0.5 seconds becomes 500.
            periodicTimer.Interval = intervalSeconds * 1000;
        }

        protected bool IsTimerProcessingEnabled
        {
            get
            {
                return periodicTimer.Enabled;
            }
            set
            {
                periodicTimer.Enabled = value;
            }
        }

        protected void SetTimerProcessingEnabled(bool enabled)
        {
            periodicTimer.Enabled = enabled;
        }

        protected void CheckThreadId()
        {
            worker.CheckThreadId();
        }

        private BackgroundComponentWorker worker;
        private Timer periodicTimer;

        protected ITimeProvider timeProvider;
    }
}
