using TalriTiaNmea.Constants;
using TalriTiaNmea.Messages;

namespace TalriTiaNmea.Services.Messages
{
   /// <summary>
   /// Consumer of parsed NMEA messages, fed by NmeaTrackersCollection.
   /// </summary>
   public interface INmeaTracker
   {
      /// <summary>
      /// Forgets all collected state, as before the first message.
      /// </summary>
      void Reset();

      /// <summary>
      /// Messages the tracker needs the parser to parse. It is still fed every parsed message.
      /// </summary>
      NmeaMsgIdSet RequiredMessages { get; }

      void Feed(NmeaMsg msg);
   }
}
