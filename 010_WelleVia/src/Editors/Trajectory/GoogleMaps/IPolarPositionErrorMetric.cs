/*
 * Position error in polar form: a length and an azimuth angle in degrees.
 */
namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    public interface IPolarPositionErrorMetric
    {
        double Length { get; }
        double AzimuthAngleDeg { get; }
    }
}
