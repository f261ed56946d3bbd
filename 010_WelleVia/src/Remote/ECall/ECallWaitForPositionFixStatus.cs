using System;
using System.Collections.Generic;
using System.Linq;

using TalriTiaAppUtilities.Units;

using TalriTiaNmea.Services.Messages;

using WelleVia.Remote.Device.Control;
using WelleVia.Remote.Receiver;

using Log = TalriTiaAppUtilities.ObnevelLog.Log;

namespace WelleVia.Remote.ECall
{
    /// <summary>
    /// Wait for expected receiver position fix status
    /// </summary>
    internal class ECallWaitForPositionFixStatus : ECallCommandBase
    {
        /// <summary>
        /// Create wait for position fix status command
        /// </summary>
        /// <param name="logger">Command logger</param>
        /// <param name="solutionStatusToWaitFor">Solution status to wait for: true = available, false = unavailable</param>
        /// <param name="monitors">Monitors that allow to monitor this command</param>
        public ECallWaitForPositionFixStatus(IECallLogger logger, bool solutionStatusToWaitFor, params IECallMonitor[] monitors)
            : this(logger, solutionStatusToWaitFor, monitors.ToList())
        {
        }

        /// <summary>
        /// No constructor assigns this, so it stays null and the timeout check on monotonic time
        /// acks never runs; the wait ends only on the expected status or a stopped scenario.
        /// </summary>
        private readonly TimeSpan? maxTimeToWait = null;

        /// <summary>
        /// Create wait for position fix status command
        /// </summary>
        /// <param name="logger">Command logger</param>
        /// <param name="solutionStatusToWaitFor">Solution status to wait for: true = available, false = unavailable</param>
        /// <param name="monitors">Monitors that allow to monitor this command</param>
        public ECallWaitForPositionFixStatus(IECallLogger logger, bool solutionStatusToWaitFor, IEnumerable<IECallMonitor> monitors)
            : base(logger)
        {
            // True waits for an available solution, false waits for its loss.
            this.solutionStatusToWaitFor = solutionStatusToWaitFor;
            AddMonitors(monitors);
        }

        private readonly bool solutionStatusToWaitFor;

        /// <summary>
        /// Execute command body
        /// </summary>
        /// <param name="testControl">WPF control to interact with environment</param>
        /// <returns>Command is blocking execution meantime</returns>
        protected override bool BeginCmd(ECallTestControl testControl)
        {
            // The wait start is read from the test control's monotonic clock so it can be compared
            // with the times carried by monotonic time acks.
            this.waitStartTime = testControl.GetMonotonicTime();
            // Cleared on every start so a fix from an earlier run is never reported as this run's
            // result.
            this.lastPositionFixInfo = default(PositionFixInfo);
            if (this.solutionStatusToWaitFor)
            {
                Log("Waiting for navigation solution...");
            }
            else
            {
                Log("Waiting for navigation solution loss");
            }
            // Returning false keeps the command blocking until an ack ends it.
            return false;
        }

        /// <summary>
        /// Return last time to fix elapsed
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetLastTimeToFix()
        {
            // Zero if no position fix status ack has arrived since the command began, because the
            // info is then still the empty default.
            return this.lastPositionFixInfo.Fix.TimeToPositionFix;
        }

        /// <summary>
        /// Return last received position fix info
        /// </summary>
        /// <returns></returns>
        public PositionFixInfo GetLastPositionFixInfo()
        {
            return this.lastPositionFixInfo;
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
            // Each known ack type goes to its own overload; any other ack is left unconsumed.
            if (ack is ReceiverPositionFixStatusAck)
            {
                return ProcessAck((ReceiverPositionFixStatusAck)ack);
            }
            if (ack is MonotonicTimeAck)
            {
                return ProcessAck((MonotonicTimeAck)ack);
            }
            if (ack is ScenarioRunStatusAck)
            {
                return ProcessAck((ScenarioRunStatusAck)ack);
            }
            return false;
        }

        private static readonly DateTimeDiffExaminer dateTimeDiffExaminer = new DateTimeDiffExaminer();

        /// <summary>
        /// Process ack paket from position fix event sequence
        /// </summary>
        /// <param name="fixStatus">Ack item to process</param>
        /// <returns>
        ///   true = new ack was consumed,
        ///   false = go farther without any response
        /// </returns>
        private bool ProcessAck(ReceiverPositionFixStatusAck fixStatus)
        {
            // Stored before the status check so the last info stays readable even when the wait
            // does not end on this ack.
            lastPositionFixInfo = fixStatus.Data;
            if (solutionStatusToWaitFor)
            {
                // Only an available and actual solution ends the wait, so stale availability
                // reports are ignored.
                if (fixStatus.Data.IsSolutionAvailableAndActual())
                {
                    var t = fixStatus.Data.Fix.TimeToPositionFix;
                    int min, sec;
                    TimeUtils.TimeSpanToMinutesAndSecondsRounded(t, out min, out sec);
                    // The log entry is stamped with the receiver's status update time, not the
                    // time the ack was handled.
                    Log(fixStatus.Data.Fix.FixStatusUpdateMonotonicTime, ECallLogRecordType.Info, "Navigation solution received in {0} minutes {1} seconds", min, sec);
                    return true;
                }
            }
            else
            {
                // Only a loss that is actual ends the wait.
                if (fixStatus.Data.IsSolutionLostAndActual())
                {
                    Log(fixStatus.Data.Fix.FixStatusUpdateMonotonicTime, ECallLogRecordType.Info, "Navigation solution expectedly lost");
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Time when waiting has been started
        /// </summary>
        private DateTime waitStartTime;

        /// <summary>
        /// Last received info that is used to calculate fixed event pulse position.
        /// </summary>
        private PositionFixInfo lastPositionFixInfo = default(PositionFixInfo);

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
            if (maxTimeToWait != null)
            {
                // The difference of two DateTime values is a TimeSpan, compared directly with the
                // limit.
                var msDiff = info.Data - waitStartTime;
                if (msDiff >= maxTimeToWait)
                {
                    // Throwing aborts the command with a message that depends on which status was
                    // awaited.
                    throw new ECallCommandException(this.solutionStatusToWaitFor ?
                        "Didn't receive navigation solution!" : "Didn't lose navigation solution", null);
                }
            }
            // Time acks are never consumed, so other handlers still see them.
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
            // A scenario that stops while waiting can never change the fix status, so the command
            // fails at once.
            if (!ack.Data.IsRunning)
            {
                throw new ECallCommandException("Scenario isn't running!", null);
            }
            return false;
        }
    }
}
