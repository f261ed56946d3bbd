/*
 * Gives eCall commands and monitors a shared logger with three Log overloads. Each overload
 * formats the message with String.Format and forwards it with a record type and an optional
 * monotonic timestamp. With a null logger every call does nothing.
 */
using System;

namespace WelleVia.Remote.ECall
{
    class LoggerMixin
    {
        private readonly IECallLogger logger;
        protected IECallLogger Logger
        {
            get
            {
                return logger;
            }
        }

        public LoggerMixin(IECallLogger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Overloads without a timestamp pass null as the time, and this one also defaults to Info.
        /// The text always goes through String.Format, so literal braces must be doubled even when
        /// there are no args.
        /// </summary>
        protected void Log(string messageFormat, params object[] args)
        {
            if (logger != null)
            {
                logger.Log(null, ECallLogRecordType.Info, String.Format(messageFormat, args));
            }
        }

        protected void Log(ECallLogRecordType logType, string messageFormat, params object[] args)
        {
            if (logger != null)
            {
                logger.Log(null, logType, String.Format(messageFormat, args));
            }
        }

        protected void Log(DateTime eventMonotonicDateTime, ECallLogRecordType logType, string messageFormat, params object[] args)
        {
            if (logger != null)
            {
                logger.Log(eventMonotonicDateTime, logType, String.Format(messageFormat, args));
            }
        }
    }
}
