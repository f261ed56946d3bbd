/*
 * Pulls log text for one unit from an ILogRetriever and pushes it to every registered sink. Init
 * must be called with the unit first: RetrieveHeader throws until then, and so does RetrieveData
 * once the retriever reports that it is time to retrieve. Each RetrieveData call fetches and sends
 * data only when the retriever allows it, but it calls Process on every sink every time. Dispose
 * disposes all sinks and clears the list, so the stream owns whatever AddSink receives.
 */
using System;
using System.Collections.Generic;
using TalriTiaAppUtilities.Profiling;
using WelleVia.Remote.Device.Core;

namespace WelleVia.Remote.Recorder
{
  public class UnitDataLogRecordStream : IUnitDataStream, IRecordStream, IDisposable
  {
    private readonly List<IRecordSink> sinks = new List<IRecordSink>();
    private readonly ILogRetriever logRetriever;
    private GsgUnit tordafenUnit = null;

    public UnitDataLogRecordStream(ILogRetriever logRetriever)
    {
      if (logRetriever == null) throw new ArgumentException("Log retriever must not be null");
      this.logRetriever = logRetriever;
    }

    #region IDisposable
    public void Dispose()
    {
      foreach(IRecordSink sink in sinks)
      {
        sink.Dispose();
      }
      sinks.Clear();
    }
    #endregion

    #region IDataLogRecordStream
    public void AddSink(IRecordSink sink)
    {
      if (sink == null) throw new ArgumentException("Sink must not be null");
      sinks.Add(sink);
    }
    #endregion

    #region IRecordStreamWrapper
    public void Init(GsgUnit unit)
    {
      this.tordafenUnit = unit;
      logRetriever.Init(unit);
    }

    public void RetrieveHeader()
    {
      CheckInitialized();
      string header = logRetriever.GetHeader(tordafenUnit);
      if (!string.IsNullOrEmpty(header)) SendDataToSinks(header);
    }

    public void RetrieveData()
    {
      // The readiness check comes before CheckInitialized, so a call made before Init does not
      // throw while the retriever reports it is not yet time.
      if (logRetriever.IsTimeToRetrieve())
      {
        CheckInitialized();
        string data = logRetriever.GetLog(tordafenUnit);
        if (!string.IsNullOrEmpty(data))
        {
          // The profiler scope covers only the send to the sinks and is labelled with the
          // retriever's runtime type.
          using (new MemoryProfiler(string.Format("UnitDataLogRecordStream({0})",
                                                  logRetriever.GetType())))
          {
            SendDataToSinks(data);
          }
        }
      }
      // Runs even when nothing was fetched, so every sink is processed on every call.
      ProcessSinks();
    }
    #endregion

    private void SendDataToSinks(string data)
    {
      foreach (IRecordSink sink in sinks)
      {
        sink.Send(data);
      }
    }

    private void ProcessSinks()
    {
      foreach (IRecordSink sink in sinks)
      {
        sink.Process();
      }
    }
    private void CheckInitialized()
    {
      if (tordafenUnit == null) throw new Exception("UnitDataLogRecordStream is not initialized");
    }
  }
}
