/*
 * Base for eCall tests that supply their steps as a sequence of commands and log through the
 * shared logger.
 */
using System;
using System.Collections.Generic;

namespace WelleVia.Remote.ECall
{
    internal abstract class ECallTestBase : LoggerMixin, IECallTest
    {
        public abstract IEnumerable<IECallCommand> GetSteps();

        public ECallTestBase(IECallLogger logger) :
            base(logger)
        { }

        protected IECallCommand CreateLogNotificationCommand(string format, params object[] args)
        {
            // String.Format runs here, so the arguments are captured when the step is created, not
            // when it runs.
            return new ECallLogNotificationCommand(this.Logger, String.Format(format, args));
        }

        protected void LogTestPassFailStatus(bool passed)
        {
            if (passed)
            {
                Log("Test passed");
            }
            else
            {
                Log(ECallLogRecordType.Error, "Test failed");
            }
        }
    }
}
