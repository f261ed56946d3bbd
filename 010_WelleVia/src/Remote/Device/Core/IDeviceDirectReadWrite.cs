using System;

namespace WelleVia.Remote.Device.Core
{
  public interface IDeviceDirectReadWrite : IDisposable
  {
    void WriteBytes(byte[] data, long length);
    void WriteString(string str);
    /// <summary>
    /// Without a size, reads whatever the device returns.
    /// </summary>
    byte[] ReadBytes(uint size);
    byte[] ReadBytes();
    string ReadString(bool multiline = false);
  }
}
