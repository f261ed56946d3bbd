namespace WelleVia.Remote.Device.Core
{
  /// <summary>
  /// Lock and Unlock must be paired.
  /// </summary>
  internal interface ILockable
  {
    void Lock();
    void Unlock();
  }
}
