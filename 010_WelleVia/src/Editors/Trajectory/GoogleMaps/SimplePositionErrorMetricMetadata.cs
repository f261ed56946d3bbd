/*
 * Returns the names of the simple error metric's Time, Error2D and Error3D properties through
 * PropertyNameRetriever. It also defines PositionErrorRecord, an ISimplePositionErrorMetric whose
 * values are fixed at construction.
 */
using TalriTiaAppUtilities.Common;
using System;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    public static class SimplePositionErrorMetricMetadata
    {
        public static string GetTimePropertyName() => PropertyNameRetriever<ISimplePositionErrorMetric>.GetPropertyName(obj => obj.Time);
        public static string GetPositionError2DName() => PropertyNameRetriever<ISimplePositionErrorMetric>.GetPropertyName(obj => obj.Error2D);
        public static string GetPositionError3DName() => PropertyNameRetriever<ISimplePositionErrorMetric>.GetPropertyName(obj => obj.Error3D);
    }

    public class PositionErrorRecord : ISimplePositionErrorMetric
    {
        public static readonly DateTime BaseDateTimeForRelativeTime = new DateTime(2000, 1, 1);

        private readonly DateTime time;
        private readonly double positionError2D;
        private readonly double positionError3D;

        /// <summary>
        /// Error2D and Error3D are stored as given; nothing checks them against each other or
        /// against the time.
        /// </summary>
        public PositionErrorRecord(DateTime time, double error2D, double error3D)
        {
            this.time = time;
            this.positionError2D = error2D;
            this.positionError3D = error3D;
        }

        public DateTime Time => time;
        public double Error2D => positionError2D;
        public double Error3D => positionError3D;
    }
}
