using TalriTiaAppUtilities.Common;

namespace TortaNia.BaseTypes
{
  /// <summary>
  /// Class holds GIS-specific elements of ECEF coordinates to be used by static methods
  /// </summary>
  #pragma warning disable // StyleCop
  public static class GisEcefPoint
  #pragma warning restore // StyleCop
  {
    /// <summary>
    /// Max allowed value of ORIGINAL ECEF coordinates
    /// </summary>
    public const double MaxCoordinate = 26578137.0;

    /// <summary>
    /// Min allowed value of ORIGINAL ECEF coordinates
    /// </summary>
    public const double MinCoordinate = -26578137.0;

    /// <summary>
    /// Checks if point exceeds ORIGINAL ECEF coordinates; if it does, returns new point in ORIGINAL coordinates having valid coordinates
    /// </summary>
    /// <param name="point">Input point</param>
    /// <returns>Output point</returns>
    public static OrthoPoint FitInLimits(OrthoPoint point)
    {
      // Each coordinate is clamped to the range from MinCoordinate to MaxCoordinate, which is
      // symmetric about zero.
      return point.Fitted(MinCoordinate, MaxCoordinate);
    }
  }
}
