namespace WelleVia.Remote.ECall
{
    /// <summary>
    /// Ack status for Full Reset of receiver
    /// </summary>
    internal class ReceiverResetAck : IECallCommandAck
    {
        /// <summary>
        /// Create receiver reset ack
        /// </summary>
        public ReceiverResetAck()
        {
        }
    }
}
