using System.Collections.Generic;
using TortaNia.BaseTypes;
using TalriTiaAppUtilities.Common;

namespace TortaNia.Services.GisMath
{
    /// <summary>
    /// Interface for obtaining transformed set of points from the original set.
    /// </summary>
    public interface ITrajectoryTransformer
    {
        /// <summary>
        /// Processes trajectory.
        /// </summary>
        /// <param name="route">Set that should be transformed</param>
        /// <returns>A set of points that have been filtered</returns>
        IList<GisWaypoint> ProcessTrajectory(IList<GisWaypoint> route);

        /// <summary>
        /// Implementations may return null when there is no progress to report, as
        /// TrajectoryEqualizer does. Callers must check for null.
        /// </summary>
        LongTask GetLongTaskNotifier();
    }
}
