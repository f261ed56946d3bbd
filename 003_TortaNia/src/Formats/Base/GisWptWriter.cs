using System.Collections.Generic;
using System.IO;
using TalriTiaAppUtilities.Common;
using TortaNia.BaseTypes;

namespace TortaNia.Formats.Base
{
    /// <summary>
    /// Derived writers run as a LongTask and each pick their own file format.
    /// </summary>
    public abstract class GisWptWriter : LongTask
    {
        /// <summary>
        /// Simplest and fastest when only points are known.
        /// </summary>
        /// <param name="path">Path to the file to write.</param>
        /// <param name="points">Waypoints to write. No gps time filtering made.</param>
        public abstract void Write(string path, IList<GisWaypoint> points);
    }
}
