using System;

namespace WelleVia.Remote.ECall
{
  /// <summary>
  /// Scenario UTC is null when it was not known when the record was logged.
  /// </summary>
  public struct ECallLogRecord
  {
    public ECallLogRecordType Type;
    public string Message;
    public DateTime Time;
    public DateTime? ScenarioDateTimeUtc;
  }
}
