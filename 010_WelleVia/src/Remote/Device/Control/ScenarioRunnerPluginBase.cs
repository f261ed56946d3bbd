/*
 * Base for scenario runner plugins, which expose their logic through PluginCore; GetProcessable
 * returns null, so no processable is contributed.
 */
using TalriTiaAppUtilities.StateMachine;
using WelleVia.Remote.Device.Control;

namespace WelleVia.Remote.Device.Control
{
    public abstract class ScenarioRunnerPluginBase : ComponentBase
    {
        internal abstract IScenarioRunnerPluginCore PluginCore { get; }

        protected override IProcessable GetProcessable()
        {
            return null;
        }
    }
}
