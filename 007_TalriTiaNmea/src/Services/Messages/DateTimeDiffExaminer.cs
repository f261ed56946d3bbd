using System;

namespace TalriTiaNmea.Services.Messages
{
   /// <summary>
   /// Compares a receiver's date and time with a reference and tells whether the difference is
   /// explained by whole GPS eras (1024 weeks), the ambiguity of the 10-bit GPS week number.
   /// </summary>
   public class DateTimeDiffExaminer
   {
      public enum DateTimeDiffConclusion
      {
         /// <summary>Receiver and reference agree within the tolerance.</summary>
         DatesMatch,
         /// <summary>They differ by whole GPS eras, within the tolerance.</summary>
         WrongDate,
         /// <summary>The difference is not explained by GPS eras.</summary>
         AbsDatesTooDifferent,
      }

      public static readonly TimeSpan GpsEra = TimeSpan.FromDays(1024 * 7);

      /// <summary>
      /// Largest difference, after taking out whole eras, still counted as the same time.
      /// </summary>
      public TimeSpan Tolerance = TimeSpan.FromDays(1);

      /// <summary>
      /// gpsEras is how many eras the receiver is behind the reference (negative when ahead); it is
      /// 0 unless the conclusion is WrongDate. For example, a receiver showing 2004-08-22 against
      /// a reference of 2024-04-07 is one era behind.
      /// </summary>
      public DateTimeDiffConclusion Examine(DateTime rxTimeUtc, DateTime referenceTimeUtc, out int gpsEras)
      {
         TimeSpan diff = referenceTimeUtc - rxTimeUtc;
         int eras = (int)Math.Round((double)diff.Ticks / GpsEra.Ticks);
         TimeSpan residual = diff - TimeSpan.FromTicks(GpsEra.Ticks * eras);

         gpsEras = 0;
         if (residual.Duration() > Tolerance) {
            return DateTimeDiffConclusion.AbsDatesTooDifferent;
         }
         if (eras == 0) {
            return DateTimeDiffConclusion.DatesMatch;
         }

         gpsEras = eras;
         return DateTimeDiffConclusion.WrongDate;
      }
   }
}
