/*
 * Lets a command handle only acknowledgements of its own ack type; any other ack is reported as
 * not processed.
 */
using GeoSim;
using WelleVia.Translation;

namespace WelleVia.Remote.ECall
{
    internal abstract class ECallCommandWithAck<AckInfo> : ECallCommandBase where AckInfo : IECallCommandAck
    {
        public ECallCommandWithAck(IECallLogger logger)
            : base(logger)
        {
        }

        protected override bool ProcessAckEvent(IECallCommandAck ack)
        {
            // The dynamic cast picks the overload at runtime from the ack's actual type: an
            // AckInfo instance goes to the abstract ProcessAck, anything else falls through to the
            // private overload below.
            return this.ProcessAck((dynamic)ack);
        }

        protected abstract bool ProcessAck(AckInfo info);

        /// <summary>
        /// Fallback for acks of a different type, so a mismatched ack returns false instead of
        /// failing binding.
        /// </summary>
        private bool ProcessAck(IECallCommandAck info)
        {
            return false;
        }
    }
}
