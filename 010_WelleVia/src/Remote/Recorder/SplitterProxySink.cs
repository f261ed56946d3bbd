/*
 * Passes each call on to every wrapped sink, in the order the sinks were added.
 */
using System;
using System.Collections.Generic;
using WelleVia.Utils.Settings;

namespace WelleVia.Remote.Recorder
{
  /// <summary>
  /// Splits input stream into several output streams
  /// </summary>
  public class SplitterProxySink : IRecordSink, IDisposable
  {
    readonly List<IRecordSink> outputSinks;

    /// <summary>
    /// The params array is copied into a new list, so later AddSink calls leave the caller's array
    /// unchanged.
    /// </summary>
    public SplitterProxySink(params IRecordSink[] outputSinks)
    {
      this.outputSinks = new List<IRecordSink>(outputSinks);
    }
    public void AddSink(IRecordSink sink)
    {
      outputSinks.Add(sink);
    }
    public void Send(string textData)
    {
      // List.ForEach stops at the first sink that throws, and the later sinks do not get the data.
      outputSinks.ForEach(x => x.Send(textData));
    }
    public void Process()
    {
      outputSinks.ForEach(x => x.Process());
    }
    public void Dispose()
    {
      outputSinks.ForEach(x => x.Dispose());
    }
  }
}
