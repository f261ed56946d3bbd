namespace WelleVia.Remote.Recorder
{
  /// <summary>
  /// Column order of the older RSG log; values are column indexes starting at 0, with -1 for a
  /// field that is absent.
  /// </summary>
  internal enum OldStyleRsgFieldsOrder
  {
    InvalidPosition = -1,
    /// <summary>
    /// Time is column 0, so any reordering changes how old files are read.
    /// </summary>
    Time,
    Speed,
    Acceleration,
    VerticalSpeed,
    VerticalAcceleration,
    Heading,
    HeadingRate,
    Pitch,
    PitchRate,
    Roll,
    RollRate,
    Yaw,
    YawRate,
    VelocityECEF_X,
    VelocityECEF_Y,
    VelocityECEF_Z,
    AccelerationECEF_X,
    AccelerationECEF_Y,
    AccelerationECEF_Z,
    VelocityENU_E,
    VelocityENU_N,
    VelocityENU_U,
    AccelerationENU_E,
    AccelerationENU_N,
    AccelerationENU_U,
    GeoPositionLat,
    GeoPositionLon,
    GeoPositionAlt
  }
}
