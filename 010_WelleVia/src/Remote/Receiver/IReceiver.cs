using System.Collections.Generic;
using System.IO;
using System.IO.Ports;

namespace WelleVia.Remote.Receiver
{
  /// <summary>
  /// Receiver under test; it reads NMEA sentences, optionally copying the raw bytes to a stream.
  /// </summary>
  public interface IReceiver
  {
    void SetConnected(bool connected);

    /// <summary>
    /// Check this before calling ColdRestart.
    /// </summary>
    bool ColdRestartSupported { get; }
    void ColdRestart();
    void Flush();
    IList<string> ReadNmea(Stream rawDataStreamToWrite = null);
  }

  public interface IReceiverColdRestartPlugin
  {
    void Invoke(SerialPort port);
  }

  public interface IReceiverScriptCommand
  {
    void Invoke(IReceiverSerialPort port);
  }

  public interface IReceiverSerialPort
  {
    void WriteAscii(string text);
    void WriteBinary(byte[] data);
  }
}
