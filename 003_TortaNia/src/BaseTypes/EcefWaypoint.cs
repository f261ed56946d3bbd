using System;

using TortaNia.Services.Converters;

namespace TortaNia.BaseTypes
{
  /// <summary>
  /// ECEF track waypoint
  /// </summary>
  public class EcefWaypoint
  {
    private readonly double speed;
    private readonly OrthoPoint ecef;
    private readonly TimeSpan time;

    /// <summary>
    /// Waypoint speed
    /// </summary>
    public double Speed { get { return this.speed; } }
    /// <summary>
    /// Waypoint position
    /// </summary>
    public OrthoPoint EcefPosition { get { return this.ecef; } }
    /// <summary>
    /// Time when fix is registered
    /// </summary>
    public TimeSpan Time { get { return this.time; } }

    /// <summary>
    /// Time defaults to a zero TimeSpan, because a default parameter must be a compile-time
    /// constant and new TimeSpan() is the only constant form a struct allows.
    /// </summary>
    public EcefWaypoint(OrthoPoint ecefPosition, double speed, TimeSpan time=new TimeSpan())
    {
      this.ecef = ecefPosition;
      this.speed = speed;
      this.time = time;
    }

    /// <summary>
    /// Returns new waypoint with changed position
    /// </summary>
    /// <param name="newEcefPosition">New position</param>
    /// <returns>New waypoint</returns>
    public EcefWaypoint ChangedPosition(OrthoPoint newEcefPosition)
    {
      // All Changed* methods build a new waypoint instead of mutating, since the fields are
      // readonly; speed and time are carried over unchanged.
      return new EcefWaypoint(newEcefPosition, this.speed, Time);
    }

    /// <summary>
    /// Returns new waypoint with changed X position
    /// </summary>
    /// <param name="newX">New X coordinate</param>
    /// <returns>New waypoint</returns>
    /// <remarks>Only X position of the waypoint is changed, all other fields are initial</remarks>
    public EcefWaypoint ChangedX(double newX)
    {
      return new EcefWaypoint(ecef.ChangedX(newX), this.speed, Time);
    }

    /// <summary>
    /// Returns new waypoint with changed Y position
    /// </summary>
    /// <param name="newY">New Y coordinate</param>
    /// <returns>New waypoint</returns>
    /// <remarks>Only Y position of the waypoint is changed, all other fields are initial</remarks>
    public EcefWaypoint ChangedY(double newY)
    {
      return new EcefWaypoint(ecef.ChangedY(newY), this.speed, Time);
    }

    /// <summary>
    /// Returns new waypoint with changed Z position
    /// </summary>
    /// <param name="newZ">New Z coordinate</param>
    /// <returns>New waypoint</returns>
    /// <remarks>Only Z position of the waypoint is changed, all other fields are initial</remarks>
    public EcefWaypoint ChangedZ(double newZ)
    {
      return new EcefWaypoint(ecef.ChangedZ(newZ), this.speed, Time);
    }

    /// <summary>
    /// Returns new waypoint with changed speed value
    /// </summary>
    /// <param name="newSpeed">New speed</param>
    /// <returns>New waypoint</returns>
    /// <remarks>Only speed is changed, all other fields are initial</remarks>
    public EcefWaypoint ChangedSpeed(double newSpeed)
    {
      return new EcefWaypoint(ecef, newSpeed, Time);
    }

    /// <summary>
    /// Returns new waypoint with changed time value
    /// </summary>
    /// <param name="newTime">New time</param>
    /// <returns>New waypoint</returns>
    /// <remarks>Only time is changed, all other fields are initial</remarks>
    public EcefWaypoint ChangedTime(TimeSpan newTime)
    {
      return new EcefWaypoint(ecef, Speed, newTime);
    }

    /// <summary>
    /// Converts EcefWaypoint to GisWaypoint
    /// </summary>
    /// <returns></returns>
    public GisWaypoint ToGisWaypoint()
    {
      // Speed and time are passed through as they are; only the position is converted from ECEF to
      // latitude, longitude and altitude.
      return new GisWaypoint(GisLlaEcef.ToLla(ecef), speed, Time);
    }

    /// <summary>
    /// Checks if waypoints form fixed fixation segment
    /// </summary>
    /// <param name="p0">Starting waypoint</param>
    /// <param name="p1">Ending waypoint</param>
    /// <returns>true if provided waypoints represent fixed segment</returns>
    /// <remarks>Segment is fixed if distance between begining and ending points is less then 0.1 millimeter and speed of the starting point is less then 0.01 mm/sec</remarks>
    public static bool CheckSegmentStationary(EcefWaypoint p0, EcefWaypoint p1)
    {
      // Both tests must pass: the ends lie less than 0.0001 apart and the start speed is below
      // 0.00001. A negative speed also passes the speed test, and the end point's speed is never
      // checked.
      if (OrthoPoint.Distance(p0.EcefPosition, p1.EcefPosition) < 0.0001 &&
          p0.Speed < 0.00001)
        return true;
      // An equal distance of exactly 0.0001 already counts as moving, because the comparison is
      // strict.
      return false;
    }
  }
}
