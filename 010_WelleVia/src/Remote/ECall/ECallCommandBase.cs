/*
 * Base for eCall test commands that share a list of monitors. Begin first calls OnCommandBegin on
 * every monitor in the order they were added, then the subclass's BeginCmd. ProcessEvent offers
 * each ack to the subclass first and passes it to the monitors only when ProcessAckEvent returns
 * false. A monitor added twice is called twice.
 */
using System.Collections.Generic;

namespace WelleVia.Remote.ECall
{
    abstract class ECallCommandBase : LoggerMixin, IECallCommand
    {
        public ECallCommandBase(IECallLogger logger) : base(logger)
        {
        }

        public void AddMonitor(IECallMonitor monitor)
        {
            monitors.Add(monitor);
        }

        public void AddMonitors(params IECallMonitor[] monitors)
        {
            foreach (var monitor in monitors)
            {
                AddMonitor(monitor);
            }
        }

        public void AddMonitors(IEnumerable<IECallMonitor> monitors)
        {
            foreach (var monitor in monitors)
            {
                AddMonitor(monitor);
            }
        }

        public bool Begin(ECallTestControl testControl)
        {
            foreach (var monitor in monitors)
            {
                monitor.OnCommandBegin();
            }
            return BeginCmd(testControl);
        }

        public bool ProcessEvent(IECallCommandAck ack)
        {
            if (ProcessAckEvent(ack))
            {
                return true;
            }
            foreach (var monitor in monitors)
            {
                monitor.ProcessEvent(ack);
            }
            return false;
        }

        protected abstract bool BeginCmd(ECallTestControl testControl);

        protected abstract bool ProcessAckEvent(IECallCommandAck ack);

        private List<IECallMonitor> monitors = new List<IECallMonitor>();
    }
}
