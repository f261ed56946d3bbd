/*
 * Sets the RF signal power on the test control and logs the level in dBm.
 */
namespace WelleVia.Remote.ECall
{
    internal class ECallSignalPowerCommand : ECallCommandBase
    {
        public ECallSignalPowerCommand(IECallLogger logger, double powerLevel) :
            base(logger)
        {
            this.powerLevel = powerLevel;
        }

        protected override bool BeginCmd(ECallTestControl testControl)
        {
            testControl.SetPower(powerLevel);
            Log("RF signal power set to {0:0.0} dBm", powerLevel);
            // Returns true straight from BeginCmd because no ack is involved; ProcessAckEvent
            // always returns false.
            return true;
        }

        protected override bool ProcessAckEvent(IECallCommandAck ack)
        {
            return false;
        }

        private readonly double powerLevel;
    }
}
