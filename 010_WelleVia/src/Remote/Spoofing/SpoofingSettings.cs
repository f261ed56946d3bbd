using System;

namespace WelleVia.Remote.Spoofing
{
  /// <summary>
  /// Spoofer output settings; without a fix the timeout gives the assumed fix time.
  /// </summary>
  public struct SpoofingSettings
  {
    public double SpooferPower;
    public double TimeOffsetNs;
    public bool UseReceiver;
    public bool StartSpoofingOnReceiverPositionFix;
    public TimeSpan AssumedPositionFixTimeout;
  }
}
