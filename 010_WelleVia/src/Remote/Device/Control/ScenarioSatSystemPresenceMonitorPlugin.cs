/*
 * Polls a GSG interface to decide, for each satellite system, whether any satellite in view has
 * its power on, and raises SatSystemPresenceEvent when that answer changes. The core keeps the
 * previous poll's power map to compare against. The plugin wraps the core, forwards its event and
 * routes SetEnabled through the component's Exec. Init clears the previous map and disables
 * monitoring, and nothing is polled until SetEnabled(true) is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalriTiaAppUtilities.StateMachine;
using TalriTiaNmea.BaseTypes;
using TalriTiaAppUtilities.Time;
using WelleVia.Remote.Device.Core;

namespace WelleVia.Remote.Device.Control
{
    /// <summary>
    /// Payload of SatSystemPresenceEvent: the system, whether it has a satellite in view with a
    /// power other than Off or Invalid, and the monotonic time of the poll.
    /// </summary>
    public class SatSystemPresenceStatus
    {
        public DateTime UpdateMonotonicTime;
        public GnssType System;
        public bool Present;
    }

    public class ScenarioSatSystemPresenceMonitorPluginCore : IScenarioRunnerPluginCore
    {
        public void Init()
        {
            prevSatellitePowers = null;
            enabled = false;
        }

        public void SetEnabled(bool enabled)
        {
            this.enabled = enabled;
        }

        public void MonitorScenarioState(DateTime monotonicTime, IGsgInterface gsg)
        {
            if (enabled == false)
            {
                return;
            }
            // Polls only when requestTimer reports that its interval has elapsed; the
            // high-frequency hook below does nothing.
            if (requestTimer.CheckInterval(monotonicTime))
            {
                Dictionary<GnssType, Dictionary<int, PowerValue>> satellitePowers = new Dictionary<GnssType, Dictionary<int, PowerValue>>();
                foreach (var satId in gsg.GetSatellitesInView())
                {
                    if (satellitePowers.ContainsKey(satId.Gnss) == false)
                    {
                        satellitePowers.Add(satId.Gnss, new Dictionary<int, PowerValue>());
                    }
                    // Once a system has one satellite whose power is neither Off nor Invalid, its
                    // remaining satellites are skipped, which saves GetPower calls. Example:
                    // satellites A, B and C of one system are in view, A reports Off and B a real
                    // level; A and B are queried and stored, C is not.
                    if (IsGnssSignalPresent(satellitePowers, satId.Gnss) == false)
                    {
                        var power = TryGetPower(gsg, satId);
                        if (power == PowerValue.Invalid)
                        {
                            // Could not get power because of an error.
                            // Retry next time
                            requestTimer.Init();
                            // Leaving before the comparison keeps prevSatellitePowers as it was,
                            // so a partial poll never raises events.
                            return;
                        }
                        satellitePowers[satId.Gnss][satId.Prn] = power;
                    }
                }
                foreach (GnssType gnss in GnssDescription.GetGnssTypes())
                {
                    // On the first complete poll every system from GetGnssTypes is reported,
                    // including systems with no satellite in view (Present false).
                    bool prevIsSignalPresent = prevSatellitePowers != null ? IsGnssSignalPresent(prevSatellitePowers, gnss) : false;
                    bool isSignalPresent = IsGnssSignalPresent(satellitePowers, gnss);
                    // After the first poll an event is raised only on a change. For example, a
                    // system present last poll and absent now raises Present false.
                    if (prevIsSignalPresent != isSignalPresent || prevSatellitePowers == null)
                    {
                        SatSystemPresenceEvent?.Invoke(new SatSystemPresenceStatus { UpdateMonotonicTime = monotonicTime, System = gnss, Present = isSignalPresent });
                    }
                }
                // Stored only after a complete poll, and used as the baseline for the next
                // comparison.
                prevSatellitePowers = satellitePowers;
            }
        }

        /// <summary>
        /// Turns a GsgUnitCommunicationError into PowerValue.Invalid; other exceptions propagate to
        /// the caller.
        /// </summary>
        private static PowerValue TryGetPower(IGsgInterface gsg, SatelliteId satId)
        {
            try
            {
                return gsg.GetPower(satId);
            }
            catch (GsgUnitCommunicationError)
            {
                return PowerValue.Invalid;
            }
        }

        /// <summary>
        /// Scans every entry and ORs the results for the matching key, so a system missing from
        /// dict counts as absent, and Off and Invalid both count as no power.
        /// </summary>
        private bool IsGnssSignalPresent(Dictionary<GnssType, Dictionary<int, PowerValue>> dict, GnssType gnss)
        {
            bool result = false;
            PowerValue[] noPowerValues = new PowerValue[]
            {
                PowerValue.Off, PowerValue.Invalid
            };
            Func<PowerValue, bool> isPowerOn = power => noPowerValues.Contains(power) == false;
            foreach (var gnssPowerPair in dict)
            {
                if (gnssPowerPair.Key == gnss)
                {
                    result = result || gnssPowerPair.Value.Any(keyValuePair => isPowerOn(keyValuePair.Value));
                }
            }
            return result;
        }

        public void MonitorScenarioStateHiFreq(DateTime monotonicTime, IGsgInterface gsg)
        {
        }

        public event Action<SatSystemPresenceStatus> SatSystemPresenceEvent;

        /// <summary>
        /// Gates polling in MonitorScenarioState and is re-initialized after a failed power query.
        /// </summary>
        private readonly TimeIntervalTracker requestTimer = new TimeIntervalTracker(5);

        /// <summary>
        /// Null until the first complete poll; while it is null, every system is reported on the
        /// next poll.
        /// </summary>
        private Dictionary<GnssType, Dictionary<int, PowerValue>> prevSatellitePowers;

        private bool enabled;
    }



    public class ScenarioSatSystemPresenceMonitorPlugin : ScenarioRunnerPluginBase
    {
        internal override IScenarioRunnerPluginCore PluginCore
        {
            get
            {
                return core;
            }
        }

        public event Action<SatSystemPresenceStatus> SatSystemPresenceEvent
        {
            add
            {
                core.SatSystemPresenceEvent += value;
            }
            remove
            {
                core.SatSystemPresenceEvent -= value;
            }
        }

        /// <summary>
        /// Handed to ComponentBase.Exec instead of writing the core flag directly from the caller.
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            Exec(Functional.Bind<bool>(core.SetEnabled, enabled));
        }

        private readonly ScenarioSatSystemPresenceMonitorPluginCore core = new ScenarioSatSystemPresenceMonitorPluginCore();
    }
}
