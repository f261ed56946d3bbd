using System;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
  /// <summary>
  /// Error values at one point in time; units are not fixed here, only that both a horizontal and a
  /// full-position figure are given.
  /// </summary>
  public interface ISimplePositionErrorMetric
  {
    DateTime Time { get; }
    double Error2D { get; }
    double Error3D { get; }
  }
}
