using System.Collections.Generic;

namespace TalriTiaNmea.Services.Messages
{
   /// <summary>
   /// Parses NMEA sentences once and feeds every parsed message to each tracker, in the order the
   /// trackers were added.
   /// </summary>
   public class NmeaTrackersCollection
   {
      private readonly NmeaMsgParser parser;
      private readonly List<INmeaTracker> trackers = new List<INmeaTracker>();

      public NmeaTrackersCollection(NmeaMsgParser parser)
      {
         this.parser = parser;
      }

      /// <summary>
      /// The parser is extended with the messages each tracker requires.
      /// </summary>
      public void Add(params INmeaTracker[] newTrackers)
      {
         foreach (var tracker in newTrackers) {
            trackers.Add(tracker);
            parser.AddMessageTypeToParse(tracker.RequiredMessages);
         }
      }

      public void FeedNmeaSentences(IEnumerable<string> sentences)
      {
         parser.ParseStrings(sentences, msg => {
            foreach (var tracker in trackers) {
               tracker.Feed(msg);
            }
         });
      }

      public void Reset()
      {
         foreach (var tracker in trackers) {
            tracker.Reset();
         }
      }
   }
}
