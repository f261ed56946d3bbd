using System;
using TalriTiaNmea.Services.Messages;

namespace WelleVia.Remote.Receiver
{
  /// <summary>
  /// Correction result with the monotonic time it was observed.
  /// </summary>
  public struct ReceiverGpsEraCorrectionInfo
  {
    public DateTime MonotonicTimestamp;
    public GpsEraDateTimeCorrector.CorrectionInfo Info;
  }
}
