using System;
using TalriTiaAppUtilities.Common;
using TalriTiaNmea.Constants;
using TalriTiaNmea.Services.Messages;

namespace WelleVia.Remote.Receiver
{
  public struct NmeaMessagesInfo
  {
    /// <summary>
    /// Statistics and undersampling events per message id, stamped with the monotonic time of the
    /// update.
    /// </summary>
    public ImmutableDict<NmeaMsgId, NmeaMessagesMonitor.MessageStatistics> Statistics;

    public ImmutableDict<NmeaMsgId, ImmutableList<NmeaMessagesMonitor.UndersamplingInfo>> UndersamplingEvents;
    public DateTime UpdateMonotonicTime;
  }
}
