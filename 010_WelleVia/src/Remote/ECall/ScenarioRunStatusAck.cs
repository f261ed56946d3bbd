using WelleVia.Remote.Device.Control;

namespace WelleVia.Remote.ECall
{
    /// <summary>
    /// Ack status for periodic scenario running status
    /// </summary>
    internal class ScenarioRunStatusAck : AckDataWrapper<ScenarioStatusInfo>
    {
        /// <summary>
        /// Create response
        /// </summary>
        public ScenarioRunStatusAck(ScenarioStatusInfo data)
            : base(data)
        {
        }
    }
}
