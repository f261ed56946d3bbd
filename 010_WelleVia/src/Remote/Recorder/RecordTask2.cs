/*
 * Thin ThreadTask wrapper around a RecordSource2. DoTask runs the source's parameterless Record,
 * while Stop, IsStopped and StateChanged subscriptions pass straight to the source. Dispose
 * releases nothing itself.
 */
using System;

using WelleVia.Remote.Device.Core;
using TalriTiaAppUtilities.Common;
using WelleVia.Remote.Device.Files;

namespace WelleVia.Remote.Recorder
{
  public class RecordTask2 : ThreadTask, IDisposable
  {
    #region private fields
    private RecordSource2 recordSource;
    #endregion private fields

    #region events
    public event Action<RecordSource2.AcquireState> StateChanged
    {
      add { recordSource.StateChanged += value; }
      remove { recordSource.StateChanged -= value; }
    }
    #endregion for events

    #region constructors
    public RecordTask2(RecordSource2 recordSource)
    {
      this.recordSource = recordSource;
    }
    #endregion

    #region public methods
    public RecordSource2 GetRecordSource()
    {
      return recordSource;
    }
    public void Stop()
    {
      recordSource.Stop();
    }
    public bool IsStopped()
    {
      return recordSource.IsStopped();
    }
    #endregion public methods

    #region private methods
    /// <summary>
    /// Blocks for as long as Record runs; the task ends when Record returns.
    /// </summary>
    override protected void DoTask()
    {
      recordSource.Record();
    }
    #endregion

    #region IDisposable
    public void Dispose()
    {
    }
    #endregion
  }
}
