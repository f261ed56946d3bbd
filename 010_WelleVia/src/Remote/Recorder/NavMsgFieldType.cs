namespace WelleVia.Remote.Recorder
{
  /// <summary>
  /// Column kinds for navigation-message logs.
  /// </summary>
  public enum NavMsgFieldType
  {
    ScenarioTime,
    UtcTime,
    GpsSow,

    SatelliteId,

    SignalType,
    MessageFormat,
    SubframeId,
    PageId,
    Message
  }
}
