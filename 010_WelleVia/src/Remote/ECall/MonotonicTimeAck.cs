using System;

namespace WelleVia.Remote.ECall
{
    /// <summary>
    /// Monotonic time ack
    /// </summary>
    internal class MonotonicTimeAck : AckDataWrapper<DateTime>
    {
        /// <summary>
        /// Create monotonic time ack
        /// </summary>
        public MonotonicTimeAck(DateTime data)
            : base(data)
        {
        }
    }
}
