namespace WelleVia.Remote.ECall
{
    /// <summary>
    /// Sets up NMEA recording with the stored parameters as soon as the command begins.
    /// </summary>
    internal class ECallSetDataRecordingCommand : ECallCommandBase
    {
        // fields
        //----------------------------

        private readonly ECallDataRecordingParams recordingParams;

        // instantiation
        //----------------------------

        public ECallSetDataRecordingCommand(IECallLogger logger,
            ECallDataRecordingParams recordingParams) : base(logger)
        {
            this.recordingParams = recordingParams;
        }

        // methods
        //----------------------------

        protected override bool BeginCmd(ECallTestControl testControl)
        {
            testControl.SetNmeaDataRecording(recordingParams);
            // True reports that the command was started.
            return true;
        }

        protected override bool ProcessAckEvent(IECallCommandAck ack)
        {
            // Any acknowledgement is accepted, whatever its content.
            return true;
        }
    }
}
