/*
 * Waits until the satellite presence monitor reports a chosen system in a chosen state, present or
 * absent. Beginning the command turns presence monitoring on. A matching SatSystemPresenceStatus
 * ack turns monitoring off again and completes the command. Non-matching statuses and other acks
 * fall through to the attached monitors.
 */
using System.Collections.Generic;
using TalriTiaNmea.BaseTypes;
using WelleVia.Remote.Device.Control;

namespace WelleVia.Remote.ECall
{
    class ECallWaitForSatSystemStatusCommand : ECallCommandBase
    {
        public ECallWaitForSatSystemStatusCommand(IECallLogger logger, GnssType satSystem, bool presenceStatusToWaitFor, IEnumerable<IECallMonitor> monitors) : base(logger)
        {
            this.satSystem = satSystem;
            this.presenceStatusToWaitFor = presenceStatusToWaitFor;
            AddMonitors(monitors);
        }

        private static string GetEnabledNotDisabledStr(bool enabledNotDisabled)
        {
            return enabledNotDisabled ? "enabled" : "disabled";
        }

        /// <summary>
        /// Keeps testControl for ProcessAckEvent and returns false, so the command stays active
        /// until a matching status arrives. The presence monitor reports every system on its first
        /// full poll, so a wait for an absent system can complete at that first poll.
        /// </summary>
        protected override bool BeginCmd(ECallTestControl testControl)
        {
            this.testControl = testControl;
            Log("Waiting for {0} signal to be {1}", GnssDescription.GetName(satSystem), GetEnabledNotDisabledStr(presenceStatusToWaitFor));
            testControl.SetSatSystemMonitoringEnabled(true);
            return false;
        }

        protected override bool ProcessAckEvent(IECallCommandAck ack)
        {
            if (ack is AckDataWrapper<Remote.Device.Control.SatSystemPresenceStatus>)
            {
                AckDataWrapper<SatSystemPresenceStatus> status = (AckDataWrapper<SatSystemPresenceStatus>)ack;
                // Both the system and the presence flag must match. For example, a wait for a
                // present system ignores an absent report for it and a present report for another
                // system.
                if (status.Data.System == satSystem && status.Data.Present == presenceStatusToWaitFor)
                {
                    Log(status.Data.UpdateMonotonicTime, ECallLogRecordType.Info, "{0} signal is {1}", GnssDescription.GetName(satSystem), GetEnabledNotDisabledStr(presenceStatusToWaitFor));
                    testControl.SetSatSystemMonitoringEnabled(false);
                    return true;
                }
            }

            return false;
        }

        private readonly GnssType satSystem;
        private readonly bool presenceStatusToWaitFor;
        private ECallTestControl testControl;
    }
}
