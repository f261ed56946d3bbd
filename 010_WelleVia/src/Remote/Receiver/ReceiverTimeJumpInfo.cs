using System;
using TalriTiaNmea.Services.Messages;

namespace WelleVia.Remote.Receiver
{
  /// <summary>
  /// Time jump with the monotonic time it was detected.
  /// </summary>
  public struct ReceiverTimeJumpInfo
  {
    public DateTime MonotonicTimestamp;
    public NmeaTimeTracker.TimeJumpInfo TimeJump;
  }
}
