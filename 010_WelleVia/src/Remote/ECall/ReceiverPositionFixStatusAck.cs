using WelleVia.Remote.Receiver;

namespace WelleVia.Remote.ECall
{
    /// <summary>
    /// Receiver position fix status
    /// </summary>
    internal class ReceiverPositionFixStatusAck : AckDataWrapper<PositionFixInfo>
    {
        /// <summary>
        /// Create response
        /// </summary>
        public ReceiverPositionFixStatusAck(PositionFixInfo data)
            : base(data)
        {
        }
    }
}
