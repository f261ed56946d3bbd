/*
 * Cold-starts the receiver: BeginCmd logs and asks the test control for a reset, and the acks
 * decide the outcome. A ReceiverResetAck logs completion and returns true. A
 * ReceiverColdStartFailAck only logs a warning and returns false, so only the reset ack gives
 * true, and other acks are ignored.
 */
namespace WelleVia.Remote.ECall
{
    internal class ECallReceiverRestartCommand : ECallCommandBase
    {
        public ECallReceiverRestartCommand(IECallLogger logger)
            : base(logger)
        {
        }


        protected override bool BeginCmd(ECallTestControl testControl)
        {
            Log("Cold starting receiver");
            testControl.ReceiverReset();
            return false;
        }

        protected override bool ProcessAckEvent(IECallCommandAck ack)
        {
            if (ack is ReceiverResetAck)
                return ProcessAck((ReceiverResetAck)ack);
            else if (ack is ReceiverColdStartFailAck)
                return ProcessAck((ReceiverColdStartFailAck)ack);
            else
                return false;
        }

        private bool ProcessAck(ReceiverResetAck info)
        {
            Log("Receiver cold start procedure completed");
            return true;
        }
        private bool ProcessAck(ReceiverColdStartFailAck info)
        {
            Log(ECallLogRecordType.Warning, "Receiver cold start procedure probably did not have any effect on the receiver." +
                " Ensure cold start procedure is correct.");
            return false;
        }
    }
}
