using System;
using System.Collections.Generic;

namespace WelleVia.Remote.ECall
{
  /// <summary>
  /// Begin starts a step; ProcessEvent handles each acknowledgment, and the bool is the step's
  /// result.
  /// </summary>
  internal interface IECallCommand
  {
    bool Begin(ECallTestControl testControl);

    bool ProcessEvent(IECallCommandAck ack);
  }

  internal interface IECallLogger
  {
    /// <summary>
    /// Event time is optional and may be null.
    /// </summary>
    void Log(DateTime? eventDateTime, ECallLogRecordType recordType, string message);
  }

  internal interface IECallMonitor
  {
    void OnCommandBegin();
    void ProcessEvent(IECallCommandAck ack);
  }

  internal interface IECallTest
  {
    IEnumerable<IECallCommand> GetSteps();
  }
}
