using System;

namespace WelleVia.Remote.ECall
{
    /// <summary>
    /// Adapts the logging delegate to IECallLogger. Note that the delegate's parameter order
    /// differs from Log.
    /// </summary>
    internal class ECallLogger : IECallLogger
    {
        private readonly Action<ECallLogRecordType, string, DateTime?> logAction;

        public ECallLogger(Action<ECallLogRecordType, string, DateTime?> logAction)
        {
            this.logAction = logAction;
        }

        public void Log(DateTime? eventDateTime, ECallLogRecordType recordType, string message)
        {
            // Reorders the arguments into the delegate's order: type, message, then time. A null
            // time is passed on as-is.
            logAction.Invoke(recordType, message, eventDateTime);
        }
    }
}
