namespace WelleVia.Remote.ECall
{
    /// <summary>
    /// A command that only writes its message to the test log, so log lines keep their place in the
    /// command sequence.
    /// </summary>
    internal class ECallLogNotificationCommand : ECallCommandBase
    {
        // fields
        //----------------------------

        private readonly string message;

        // instantiation
        //----------------------------

        public ECallLogNotificationCommand(IECallLogger logger, string message) : base(logger)
        {
            this.message = message;
        }

        // methods
        //----------------------------

        protected override bool BeginCmd(ECallTestControl testControl)
        {
            Log(message);
            // Logging needs nothing further, so the command reports success right away.
            return true;
        }

        protected override bool ProcessAckEvent(IECallCommandAck ack)
        {
            // No acknowledgement applies to this command, so every ack returns false.
            return false;
        }
    }
}
