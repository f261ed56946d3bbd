using System;

namespace WelleVia.Remote.Recorder
{
  /// <summary>
  /// Header is retrieved once before data; each sink receives the output.
  /// </summary>
  public interface IRecordStream : IDisposable
  {
    void AddSink(IRecordSink sink);
    void RetrieveHeader();
    void RetrieveData();
  }
}
