using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace TalriTiaNmea.Services.Messages
{
   /// <summary>
   /// Cuts a stream of text chunks into whole sentences. A sentence ends at \r or \n; the end
   /// characters are dropped, empty lines skipped, and the unfinished rest is kept for the next
   /// chunk. Lines that miss the include pattern (if set) or match the exclude pattern (if set)
   /// are dropped, as in NmeaLinesFilter.
   /// </summary>
   public class NmeaLinesExtractor
   {
      /// <summary>
      /// Longest unfinished text kept; longer text (no NMEA sentence, e.g. binary data) is given
      /// out as a line of its own.
      /// </summary>
      private const int maxLineLength = 1024;

      private const string lineEnd = "\r\n";

      private Regex includePattern;
      private Regex excludePattern;
      private readonly StringBuilder sb = new StringBuilder();

      public void SetIncludePattern(Regex pattern)
      {
         includePattern = pattern;
      }

      public void SetExcludePattern(Regex pattern)
      {
         excludePattern = pattern;
      }

      /// <summary>
      /// Adds the sentences completed by this chunk to outputList. True when at least one was
      /// added.
      /// </summary>
      public bool Feed(string dataPortionString, IList<string> outputList)
      {
         bool added = false;
         foreach (var c in dataPortionString) {
            if (c == '\r' || c == '\n') {
               added |= Flush(outputList);
            }
            else {
               sb.Append(c);
               if (sb.Length > maxLineLength) {
                  added |= Flush(outputList);
               }
            }
         }
         return added;
      }

      private bool Flush(IList<string> outputList)
      {
         var text = sb.ToString();
         sb.Clear();

         if (text.Length == 0 ||
            (includePattern != null && !includePattern.IsMatch(text)) ||
            (excludePattern != null && excludePattern.IsMatch(text))) {
            return false;
         }

         outputList.Add(text);
         return true;
      }

      public void Reset()
      {
         sb.Clear();
      }

      /// <summary>
      /// The sentences as text again, each ended by "\r\n".
      /// </summary>
      public static string JoinNmeaStrings(IEnumerable<string> nmeaStrings)
      {
         var result = new StringBuilder();
         foreach (var s in nmeaStrings) {
            result.Append(s).Append(lineEnd);
         }
         return result.ToString();
      }
   }
}
