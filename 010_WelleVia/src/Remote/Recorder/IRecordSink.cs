using System;

namespace WelleVia.Remote.Recorder
{
  /// <summary>
  /// Send queues text; Process handles what has been sent.
  /// </summary>
  public interface IRecordSink : IDisposable
  {
    void Send(string textData);
    void Process();
  }
}
