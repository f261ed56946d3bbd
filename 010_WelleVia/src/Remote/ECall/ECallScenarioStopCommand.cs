/*
 * Stops the running scenario and returns true when a ScenarioRunStatusAck reports it is no longer
 * running.
 */
namespace WelleVia.Remote.ECall
{
    internal class ECallScenarioStopCommand : ECallCommandWithAck<ScenarioRunStatusAck>
    {
        public ECallScenarioStopCommand(IECallLogger logger)
            : base(logger)
        {
        }

        protected override bool BeginCmd(ECallTestControl testControl)
        {
            Log("Stopping scenario");
            testControl.StopScenario();
            return false;
        }


        protected override bool ProcessAck(ScenarioRunStatusAck info)
        {
            // A status that still shows running returns false, so the command completes only on a
            // not-running status.
            if (!info.Data.IsRunning)
            {
                Log("Scenario stopped");
                return true;
            }
            return false;
        }
    }
}
