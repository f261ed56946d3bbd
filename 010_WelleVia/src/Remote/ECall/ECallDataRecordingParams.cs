/*
 * Counters and a log file name prefix for iterated data recording.
 */
namespace WelleVia.Remote.ECall
{
    internal class ECallDataRecordingParams
    {
        public int IterationsCount;

        public int Iteration;

        public string BasePartOfLogFileName;
    }
}
