using System;
using TalriTiaAppUtilities.Time;
using TalriTiaNmea.Services.Messages;
using TortaNia.BaseTypes;

namespace WelleVia.Remote.Device.Control
{
    /// <summary>
    /// Runs scenarios on the unit the provider gives (provider.Gsg) and reports their state, time,
    /// position and satellites in view.
    /// </summary>
    public class ScenarioRunner : ScenarioRunnerBase
    {
        private readonly ScenarioRunnerCore runnerCore;

        protected override ScenarioRunnerCoreBase core
        {
            get
            {
                return runnerCore;
            }
        }

        public ScenarioRunner(IGsgEquipmentProvider provider, ITimeProvider timeProvider, ScenarioRunnerPluginBase[] plugins)
            : base(plugins)
        {
            runnerCore = new ScenarioRunnerCore(provider, timeProvider, GetPluginCores());
        }

        /// <summary>
        /// Position read from the unit's NMEA log while the scenario runs.
        /// </summary>
        public event Action<GisNmeaPoint> PositionUpdated
        {
            add
            {
                runnerCore.PositionUpdated += value;
            }

            remove
            {
                runnerCore.PositionUpdated -= value;
            }
        }

        public event Action<SatellitesInViewInfo> SatellitesInViewUpdated
        {
            add
            {
                runnerCore.SatellitesInViewUpdated += value;
            }

            remove
            {
                runnerCore.SatellitesInViewUpdated -= value;
            }
        }
    }
}
