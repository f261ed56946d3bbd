using System;

namespace WelleVia.Remote.Device.Core
{
  /// <summary>
  /// Low-level instrument I/O.
  /// </summary>
  public interface IDevice
  {
    GsgVersion Version { get; }

    void WriteBytes(byte[] data, long length);
    void WriteString(string str);

    /// <summary>
    /// Disposable channel for raw reads and writes; dispose it when done.
    /// </summary>
    IDeviceDirectReadWrite GetDirectReadWrite();

    void Connect(string rsrc, int timeout);
    void SetTimeout(int timeout);
    int GetTimeout();

    bool IsConnected();
    void Disconnect();

    string GetResource();

    /// <summary>
    /// Set multilineResponse when the reply spans more than one line.
    /// </summary>
    string QueryString(string query, bool multilineResponse = false);
  }
}
