using System;
using System.Collections.Generic;


using WelleVia.Remote.Device.Control;

using Log = TalriTiaAppUtilities.ObnevelLog.Log;

namespace WelleVia.Remote.ECall
{
    /// <summary>
    /// Wait for specified time in milliseconds executing command to device/receiver
    /// </summary>
    internal class ECallWaitTimeCommand : ECallCommandBase
    {
        /// <summary>
        /// Create wait command
        /// </summary>
        /// <param name="logger">Command logger</param>
        /// <param name="timeToWait">Time to wait in ms</param>
        /// <param name="waitStartMonotonicTime">Time when waiting has been started on the monitor or null</param>
        /// <param name="monitors">Monitors that allow to monitor this command</param>
        public ECallWaitTimeCommand(IECallLogger logger, DateTime? waitStartMonotonicTime, TimeSpan timeToWait, IEnumerable<IECallMonitor> monitors)
            : base(logger)
        {
            this.timeToWait = timeToWait;
            // When null, BeginCmd uses the current monotonic time as the start.
            this.waitStartTime = waitStartMonotonicTime;
            AddMonitors(monitors);
        }

        /// <summary>
        /// Create wait command
        /// </summary>
        /// <param name="logger">Command logger</param>
        /// <param name="timeToWait">Time to wait in ms</param>
        /// <param name="monitors">Monitors that allow to monitor this command</param>
        public ECallWaitTimeCommand(IECallLogger logger, TimeSpan timeToWait, params IECallMonitor[] monitors)
            : this(logger, null, timeToWait, monitors)
        {
        }

        private readonly TimeSpan timeToWait;

        private DateTime? waitStartTime;

        /// <summary>
        /// Execute command body
        /// </summary>
        /// <param name="testControl">WPF control to interact with environment</param>
        /// <returns>Command is blocking execution meantime</returns>
        protected override bool BeginCmd(ECallTestControl testControl)
        {
            var currentTime = testControl.GetMonotonicTime();
            // A start time given by the caller is kept, so a wait can count from an earlier
            // moment.
            if (!this.waitStartTime.HasValue)
            {
                this.waitStartTime = currentTime;
            }

            // The full wait has already passed, so the command completes without blocking.
            if (currentTime >= this.waitStartTime.Value + timeToWait)
            {
                return true;
            }

            // For example a start at 10 s, a 30 s wait and a current time of 25 s leave 15 s.
            TimeSpan remainingTime = waitStartTime.Value + timeToWait - currentTime;

            string remainingTimeStr = ECallUtils.GetTimeAsString(remainingTime);
            string timeToWaitString = ECallUtils.GetTimeAsString(timeToWait);

            // The remaining time is shown only when, as formatted, it differs from the requested
            // time.
            if (remainingTimeStr != timeToWaitString)
            {
                Log("Waiting remaining {0} from requested {1}", remainingTimeStr, timeToWaitString);
            }
            else
            {
                Log("Waiting {0}", timeToWaitString);
            }
            return false;
        }

        /// <summary>
        /// Process ack paket from source device/receiver monitor
        /// </summary>
        /// <param name="ack">Ack item to process</param>
        /// <returns>
        ///   true = new ack was consumed,
        ///   false = go farther without any response
        /// </returns>
        protected override bool ProcessAckEvent(IECallCommandAck ack)
        {
            // The dynamic cast picks the overload from the runtime ack type; types without their
            // own overload fall through to the IECallCommandAck one.
            return ProcessAck((dynamic)ack);
        }

        /// <summary>
        /// Process monotonic time ack
        /// </summary>
        /// <param name="info">Monotonic time ms</param>
        /// <returns>
        ///   true = new ack was consumed,
        ///   false = go farther without any response
        /// </returns>
        private bool ProcessAck(MonotonicTimeAck info)
        {
            var cTime = info.Data;
            // waitStartTime is always set by BeginCmd by now; while it were null the lifted
            // comparison would be false.
            if (cTime >= this.waitStartTime + this.timeToWait)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Process scenario run status ack
        /// </summary>
        /// <param name="ack">Ack data</param>
        /// <returns>
        ///   true = new ack was consumed,
        ///   false = go farther without any response
        /// </returns>
        private bool ProcessAck(ScenarioRunStatusAck ack)
        {
            if (!ack.Data.IsRunning)
            {
                throw new ECallCommandException("Scenario isn't running!", null);
            }
            return false;
        }

        /// <summary>
        /// Process unhandled ack
        /// </summary>
        /// <param name="ack">Ack item to process</param>
        /// <returns>
        ///   true = new ack was consumed,
        ///   false = go farther without any response
        /// </returns>
        private bool ProcessAck(IECallCommandAck ack)
        {
            // Catch-all for the dynamic dispatch, so acks of other types do not raise a binding
            // error.
            return false;
        }
    }
}
