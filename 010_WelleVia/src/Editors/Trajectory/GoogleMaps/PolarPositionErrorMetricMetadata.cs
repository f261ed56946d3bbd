/*
 * Returns the names of the polar error metric's Length and AzimuthAngleDeg properties, as
 * PropertyNameRetriever obtains them from member-selecting lambdas.
 */
using TalriTiaAppUtilities.Common;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    public static class PolarPositionErrorMetricMetadata
    {
        public static string GetLengthFieldName() => PropertyNameRetriever<IPolarPositionErrorMetric>.GetPropertyName(obj => obj.Length);
        public static string GetAngleDegFieldName() => PropertyNameRetriever<IPolarPositionErrorMetric>.GetPropertyName(obj => obj.AzimuthAngleDeg);
    }
}
