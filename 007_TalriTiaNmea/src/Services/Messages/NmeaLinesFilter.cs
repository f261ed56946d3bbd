/*
 * Splits incoming text chunks into lines, each ending at a single '\r' or '\n', and passes on only
 * lines that match the include pattern when one is set and do not match the exclude pattern when
 * one is set. Unfinished lines stay buffered across Feed calls until Reset clears them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TalriTiaNmea.Services.Messages
{
   public class NmeaLinesFilter
   {
      /// <summary>
      /// Maximum length f line text, thah will be accumulated without \r\n characters before flush
      /// </summary>
      private const int maxLineLength = 1024;

      private Regex includePattern;
      private Regex excludePattern;
      private readonly StringBuilder sb = new StringBuilder();

      public NmeaLinesFilter()
      {
         Reset();
      }

      public void SetIncludePattern(Regex pattern)
      {
         includePattern = pattern;
      }

      public void SetExcludePattern(Regex pattern)
      {
         excludePattern = pattern;
      }

      public void Feed(string dataPortionString, IList<string> outputList)
      {
         // With neither pattern set, each chunk is forwarded whole and nothing is buffered.
         if (includePattern == null && excludePattern == null) {
            outputList.Add(dataPortionString);
            return;
         }

         // Buffered text longer than 1024 characters is emitted as is, without any pattern check,
         // before new characters are added.
         if (sb.Length > maxLineLength) {
            outputList.Add(sb.ToString());
            sb.Clear();
         }

         foreach (var c in dataPortionString) {
            sb.Append(c);
            // A "\r\n" pair yields two lines, one ending in '\r' and then one holding only "\n",
            // and each is matched separately.
            if (c == '\r' || c == '\n') {
               var text = sb.ToString();
               sb.Clear();

               bool include = true;
               bool exclude = false;

               if (includePattern != null) {
                  var incMatch = this.includePattern.Match(text);
                  include = incMatch.Success;
               }

               if (excludePattern != null) {
                  var excMatch = this.excludePattern.Match(text);
                  exclude = excMatch.Success;
               }

               if (include && !exclude) {
                  outputList.Add(text);
               }
            }
         }
      }

      public void Reset()
      {
         sb.Clear();
      }
   }

}
