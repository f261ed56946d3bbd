namespace WelleVia.Remote.Recorder
{
  /// <summary>
  /// Column kinds for RSG logs; this adds id, record type, time scales and ECEF position.
  /// </summary>
  public enum RsgLogFieldType
  {
    Id,
    RecordType,
    ScenarioTime,
    UtcTime,
    GpsSow,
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
    GeoPositionAlt,
    PositionEcefX,
    PositionEcefY,
    PositionEcefZ
  }
}
