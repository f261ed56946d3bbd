
namespace WelleVia.Remote.ECall
{
    /// <summary>
    /// Receives OnCommandBegin at command start, and ProcessEvent for acks the command's
    /// ProcessAckEvent left unclaimed.
    /// </summary>
    abstract class ECallMonitorBase : LoggerMixin, IECallMonitor
    {
        public ECallMonitorBase(IECallLogger logger) : base(logger)
        {
        }

        public abstract void OnCommandBegin();


        public abstract void ProcessEvent(IECallCommandAck ack);
    }
}
