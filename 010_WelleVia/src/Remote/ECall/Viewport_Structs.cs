/*
 * Data sent to the test control to open the position error view (the error bound and sigma
 * multiplier), plus an empty completion marker.
 */
namespace WelleVia.Remote.ECall
{
    public class PositionErrorViewSetup
    {
        public readonly double MaxAbsoluteError;
        public readonly double SigmaCount;
        public PositionErrorViewSetup(double maxAbsoluteError, double sigmaCount)
        {
            this.MaxAbsoluteError = maxAbsoluteError;
            this.SigmaCount = sigmaCount;
        }
    }

    public class PositionErrorViewComplete
    {
    }
}
