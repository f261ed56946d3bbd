/*
 * Exposes a scenario runner as a component whose settings, events and requests all pass through to
 * a core object that the derived class supplies. Events are not stored here: each add and remove
 * goes straight to the matching core event, so subscribers hear whatever the core raises.
 * Running-mode, power and recording requests are handed to Exec as bound calls on the core rather
 * than called directly. Optional plugins share the component's worker once one is assigned, while
 * the worker itself processes the core.
 */
using TalriTiaAppUtilities.StateMachine;
using WelleVia.Remote.Connection;
using WelleVia.Remote.Device.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelleVia.Remote.Device.Control
{
    public abstract class ScenarioRunnerBase : ComponentBase
    {
        /// <summary>
        /// Never null after construction, because a null argument is replaced by an empty sequence,
        /// so AssignToWorker and GetPluginCores need no null check.
        /// </summary>
        private readonly IEnumerable<ScenarioRunnerPluginBase> plugins;
        protected abstract ScenarioRunnerCoreBase core { get; }

        /// <summary>
        /// The projection is lazy: each enumeration reads PluginCore again from every plugin, so
        /// callers get the current values rather than a snapshot taken here.
        /// </summary>
        protected IEnumerable<IScenarioRunnerPluginCore> GetPluginCores()
        {
            return plugins.Select(p => p.PluginCore);
        }

        protected ScenarioRunnerBase(IEnumerable<ScenarioRunnerPluginBase> plugins = null)
        {
            this.plugins = plugins ?? Enumerable.Empty<ScenarioRunnerPluginBase>();
        }

        /// <summary>
        /// The base assignment runs first, then every plugin receives the same worker, so the
        /// component and all its plugins end up on one worker.
        /// </summary>
        public override void AssignToWorker(BackgroundComponentWorker newWorker)
        {
            base.AssignToWorker(newWorker);
            foreach (var plugin in plugins)
            {
                plugin.AssignToWorker(newWorker);
            }
        }

        /// <summary>
        /// Holds no state of its own; both reads and writes go straight to the core.
        /// </summary>
        public bool AvoidScenarioControl
        {
            get
            {
                return core.AvoidScenarioControl;
            }

            set
            {
                core.AvoidScenarioControl = value;
            }
        }

        /// <summary>
        /// Scenario running status changed event.
        /// </summary>
        public event Action<bool> ScenarioRunningStatusChanged
        {
            add
            {
                core.ScenarioRunningStatusChanged += value;
            }

            remove
            {
                core.ScenarioRunningStatusChanged -= value;
            }
        }

        /// <summary>
        /// Extended scenario status changed.
        /// </summary>
        public event Action<ScenarioStatusInfo> ScenarioExtendedRunningStatusChanged
        {
            add
            {
                core.ScenarioExtendedRunningStatusChanged += value;
            }

            remove
            {
                core.ScenarioExtendedRunningStatusChanged -= value;
            }
        }

        /// <summary>
        /// Scenario running state state.
        /// </summary>
        public event Action<RunningState> ScenarioRunningStateChanged
        {
            add
            {
                core.ScenarioRunningStateChanged += value;
            }

            remove
            {
                core.ScenarioRunningStateChanged -= value;
            }
        }

        /// <summary>
        /// Scenario time and IDs changed.
        /// </summary>
        public event Action<ScenarioExecutionInfoUpdate> ScenarioExecutionInfoUpdated
        {
            add
            {
                core.ScenarioExecutionInfoUpdated += value;
            }

            remove
            {
                core.ScenarioExecutionInfoUpdated -= value;
            }
        }

        /// <summary>
        /// Scenario starting wait timer.
        /// </summary>
        public event Action<ScenarioStartWaitInfo> ScenarioStartWaitInfo
        {
            add
            {
                core.ScenarioStartWaitInfo += value;
            }

            remove
            {
                core.ScenarioStartWaitInfo -= value;
            }
        }

        /// <summary>
        /// Error happened while comminucating with the GSG unit, 
        /// all subsequent requests are rejected.
        /// </summary>
        public event Action<GsgUnitException> ComminucationErrorHappened
        {
            add
            {
                core.ComminucationErrorHappened += value;
            }

            remove
            {
                core.ComminucationErrorHappened -= value;
            }
        }

        /// <summary>
        /// The exception happended in this core instance.
        /// Exception will be asynchronously passed to the main application thread.
        /// </summary>
        public event Action<ScenarioRunnerException> ScenarioExceptionHappened
        {
            add
            {
                // The public name differs from the core's: subscribing to
                // ScenarioExceptionHappened attaches the handler to core.ScenarioErrorHappened.
                core.ScenarioErrorHappened += value;
            }

            remove
            {
                core.ScenarioErrorHappened -= value;
            }
        }

        /// <summary>
        /// The argument, including a null settings value, is passed on unchanged. The core method
        /// and its argument are bound into one call and given to Exec instead of being invoked
        /// here; SetPower and SetDataRecording follow the same pattern.
        /// </summary>
        public void SetActive(ScenarioRunnerSettings? activeSettings)
        {
            Exec(Functional.Bind<ScenarioRunnerSettings?>(core.RequestScenarioRunningMode, activeSettings));
        }

        public void SetPower(ScenarioRunnerPowerControlRequest powerRequest)
        {
            Exec(Functional.Bind<ScenarioRunnerPowerControlRequest>(core.SetPower, powerRequest));
        }

        public void SetDataRecording(ScenarioDataRecordingSettings recordingParams)
        {
            Exec(Functional.Bind<ScenarioDataRecordingSettings>(core.SetDataRecording, recordingParams));
        }

        /// <summary>
        /// Plugin cores are not returned here; derived classes reach them through GetPluginCores.
        /// </summary>
        protected override IProcessable GetProcessable()
        {
            // The worker just processes plugins' core, not plugins themselves
            return core;
        }
    }
}
