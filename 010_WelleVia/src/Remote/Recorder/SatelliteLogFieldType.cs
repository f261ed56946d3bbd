namespace WelleVia.Remote.Recorder
{
  /// <summary>
  /// Column kinds for per-satellite logs; range and Doppler values are for L1.
  /// </summary>
  public enum SatelliteLogFieldType
  {
    SatelliteId,
    ScenarioTime,
    UtcTime,
    GpsSow,
    PseudoRangeL1,
    PhaseRangeL1,
    PseudoRangeRateL1,
    DopplerShiftHzL1,
    DopplerShiftRateHzL1,
    SatelliteEcefPosX,
    SatelliteEcefPosY,
    SatelliteEcefPosZ
  }
}
