using WelleVia.Remote.Device.Core;

namespace WelleVia.Remote.Recorder
{
  /// <summary>
  /// Init, then header, then repeated GetLog calls when IsTimeToRetrieve is true.
  /// </summary>
  public interface ILogRetriever
  {
    void Init(GsgUnit gsgUnit);
    string GetHeader(GsgUnit gsgUnit);
    bool IsTimeToRetrieve();
    string GetLog(GsgUnit gsgUnit);
  }
}
