using System;

namespace WelleVia.Remote.Device.Control
{
  /// <summary>
  /// Clock model terms valid at refTime: distance, speed and acceleration.
  /// </summary>
  public struct ClockModelParams
  {
    public TimeSpan refTime;
    public double distance;
    public double speed;
    public double acceleration;
  }
}
