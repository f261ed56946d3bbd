namespace WelleVia.Remote.ECall
{
    /// <summary>
    /// Simulates connecting or disconnecting the antenna by switching the RF output, not the device
    /// power.
    /// </summary>
    internal class ECallSetAntennaCableStateCommand : ECallCommandBase
    {
        // fields
        //----------------------------

        private readonly bool antennaState;
        
        // instantiation
        //----------------------------

        public ECallSetAntennaCableStateCommand(IECallLogger logger,
            bool antennaConnected) : base(logger)
        {
            antennaState = antennaConnected;
        }

        // methods
        //----------------------------

        protected override bool BeginCmd(ECallTestControl testControl)
        {
            // The antenna flag is passed to SetPowerOn. Here "power" means the simulator's RF
            // transmission.
            testControl.SetPowerOn(antennaState);
            if (antennaState)
            {
                Log("RF signal transmission enabled (simulation of antenna connection)");
            }
            else
            {
                Log("RF signal transmission disabled (simulation of antenna disconnection)");
            }
            return true;
        }

        protected override bool ProcessAckEvent(IECallCommandAck ack)
        {
            // This command consumes no acknowledgement, so every ack returns false.
            return false;
        }
    }
}
