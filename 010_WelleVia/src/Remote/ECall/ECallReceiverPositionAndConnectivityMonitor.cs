/*
 * Watches receiver fix-status acks and logs losses and restores of both the position fix and the
 * receiver connection, choosing info or warning by the MonitorFlags given at construction.
 * ProcessEvent passes on only ReceiverPositionFixStatusAck. Each of these becomes the last fix
 * info and can set bits in CumulativeStatus that record whether the fix was ever lost or restored.
 * OnCommandBegin does nothing, so the last fix info and the cumulative bits carry over between
 * commands for the life of the monitor.
 */
using System;
using System.Linq;

namespace WelleVia.Remote.ECall
{
    internal class ECallReceiverPositionAndConnectivityMonitor : ECallMonitorBase
    {
        private readonly MonitorFlags flags;
        public ECallReceiverPositionAndConnectivityMonitor(IECallLogger logger, MonitorFlags flags) : base(logger)
        {
            this.flags = flags;
        }

        public override void OnCommandBegin()
        {
        }

        public override void ProcessEvent(IECallCommandAck ack)
        {
            if (ack is ReceiverPositionFixStatusAck)
            {
                ProcessAck((ReceiverPositionFixStatusAck)ack);
            }
        }
        /// <summary>
        /// Latest fix data seen, updated on every fix ack whatever the flags; null until the first
        /// one arrives.
        /// </summary>
        private WelleVia.Remote.Receiver.PositionFixInfo lastPositionFixInfo;
        public WelleVia.Remote.Receiver.PositionFixInfo GetLastPositionFixInfo()
        {
            return lastPositionFixInfo;
        }
        /// <summary>
        /// Bits are only ever ORed in; nothing in this class clears them.
        /// </summary>
        private CumulativeStatusFlags cumulativeStatus;
        public CumulativeStatusFlags CumulativeStatus { get { return cumulativeStatus; } }
        private void ProcessAck(ReceiverPositionFixStatusAck fixStatus)
        {
            this.lastPositionFixInfo = fixStatus.Data;
            // Restore handling sits inside this block too, so logging of either fix event needs
            // SolutionLoss in the flags.
            if (flags.HasFlag(MonitorFlags.SolutionLoss))
            {
                if (fixStatus.Data.HasLostPositionFix())
                {
                    cumulativeStatus |= CumulativeStatusFlags.SolutionHasEverBeenLost;
                    if (flags.HasFlag(MonitorFlags.SolutionLossExpected))
                    {
                        Log(fixStatus.Data.Fix.FixStatusUpdateMonotonicTime, ECallLogRecordType.Info, "No position fix (this is expected)");
                    }
                    else
                    {
                        Log(fixStatus.Data.Fix.FixStatusUpdateMonotonicTime, ECallLogRecordType.Warning, "Warning: position fix lost unexpectedly!");
                    }
                }
                else if (fixStatus.Data.HasRestoredPositionFix())
                {
                    const string FIRST = "Initially got position fix";
                    const string EXPECTED = "Position fix restored";
                    const string UNEXPECTED = "Warning: Position fix restored unexpectedly";
                    cumulativeStatus |= CumulativeStatusFlags.SolutionHasEverBeenRestored;
                    // Example with SolutionLoss alone: a loss logs a warning, and the later
                    // restore takes the middle branch and logs "Position fix restored" as info. A
                    // first fix with no earlier loss logs "Initially got position fix". A restore
                    // that is neither first nor preceded by a loss warns.
                    if (flags.HasFlag(MonitorFlags.SolutionRestoreExpected))
                    {
                        if (fixStatus.Data.Fix.IsFirstSolution)
                            Log(fixStatus.Data.Fix.FixStatusUpdateMonotonicTime, ECallLogRecordType.Info, FIRST);
                        else
                            Log(fixStatus.Data.Fix.FixStatusUpdateMonotonicTime, ECallLogRecordType.Info, EXPECTED);
                    }
                    else if (cumulativeStatus.HasFlag(CumulativeStatusFlags.SolutionHasEverBeenLost) && !flags.HasFlag(MonitorFlags.SolutionLossExpected))
                    {
                        Log(fixStatus.Data.Fix.FixStatusUpdateMonotonicTime, ECallLogRecordType.Info, EXPECTED);
                    }
                    else
                    {
                        if (fixStatus.Data.Fix.IsFirstSolution)
                            Log(fixStatus.Data.Fix.FixStatusUpdateMonotonicTime, ECallLogRecordType.Info, FIRST);
                        else
                            Log(fixStatus.Data.Fix.FixStatusUpdateMonotonicTime, ECallLogRecordType.Warning, UNEXPECTED);
                    }
                }
            }
            // Connectivity is checked apart from the fix flags and stamped with its own update
            // time.
            if (flags.HasFlag(MonitorFlags.ConnectivityLossAndRestore))
            {
                if (fixStatus.Data.HasLostConnectivity())
                {
                    Log(fixStatus.Data.Connection.ConnectivityUpdateMonotonicTime, ECallLogRecordType.Warning,
                        "No data from receiver, probably connection to the receiver is broken or communication speed is low!");
                }
                else if (fixStatus.Data.HasRestoredConnectivity())
                {
                    Log(fixStatus.Data.Connection.ConnectivityUpdateMonotonicTime, ECallLogRecordType.Info, "Connection to receiver restored");
                }
            }
        }
        /// <summary>
        /// Combined with |, these record what has happened over the monitor's lifetime.
        /// </summary>
        [Flags]
        public enum CumulativeStatusFlags
        {
            Empty = 0,
            SolutionHasEverBeenLost = 1,
            SolutionHasEverBeenRestored = 2
        }
        /// <summary>
        /// Set at construction; SolutionLossAndRestore joins the loss and restore bits.
        /// </summary>
        [Flags]
        public enum MonitorFlags
        {
            Empty = 0,
            SolutionLoss = 1,
            SolutionLossExpected = 2,
            SolutionLossIsFatalWhenUnexpected = 4,
            SolutionRestore = 8,
            SolutionRestoreExpected = 16,
            SolutionRestoreIsFatalWhenUnexpected = 32,
            ConnectivityLossAndRestore = 64,
            SolutionLossAndRestore = SolutionLoss | SolutionRestore
        }

    }
}
