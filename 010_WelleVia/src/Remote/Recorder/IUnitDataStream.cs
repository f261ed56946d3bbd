using System;
using WelleVia.Remote.Device.Core;

namespace WelleVia.Remote.Recorder
{
  /// <summary>
  /// Init binds the stream to a unit before any retrieval.
  /// </summary>
  public interface IUnitDataStream : IRecordStream, IDisposable
  {
    void Init(GsgUnit unit);
  }
}
