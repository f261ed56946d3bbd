using System;

using TalriTiaNmea.BaseTypes;

namespace TalriTiaNmea.Services.Messages
{
   /// <summary>
   /// Corrects receivers that resolve the GPS week number in the wrong 1024-week era: while the
   /// receiver date is whole eras off the reference time, those eras are added to each time.
   /// </summary>
   public class GpsEraDateTimeCorrector
   {
      public enum TimeCorrectionAction
      {
         None,
         /// <summary>A (new) era correction is applied from now on.</summary>
         Adjust,
         /// <summary>The receiver date is right again; correction ends.</summary>
         StopAdjusting,
      }

      public class CorrectionInfo
      {
         /// <summary>
         /// Receiver time before correction.
         /// </summary>
         public readonly NmeaDateTime OriginalRxTime;
         public readonly DateTime ReferenceTimeUtc;
         public readonly DateTimeDiffExaminer.DateTimeDiffConclusion TimeDiffExplanation;
         public readonly TimeCorrectionAction CorrectionActionTaken;
         /// <summary>
         /// Added to receiver times from now on, e.g. 7168 days for one era.
         /// </summary>
         public readonly TimeSpan CorrectionForGpsEra;

         public CorrectionInfo(NmeaDateTime originalRxTime, DateTime referenceTimeUtc,
            DateTimeDiffExaminer.DateTimeDiffConclusion timeDiffExplanation,
            TimeCorrectionAction correctionActionTaken, TimeSpan correctionForGpsEra)
         {
            OriginalRxTime = originalRxTime;
            ReferenceTimeUtc = referenceTimeUtc;
            TimeDiffExplanation = timeDiffExplanation;
            CorrectionActionTaken = correctionActionTaken;
            CorrectionForGpsEra = correctionForGpsEra;
         }
      }

      private readonly DateTimeDiffExaminer examiner = new DateTimeDiffExaminer();
      private TimeSpan correction = TimeSpan.Zero;
      private DateTimeDiffExaminer.DateTimeDiffConclusion? lastConclusion;

      /// <summary>
      /// Raised when the correction starts, changes or stops, and when the receiver date turns
      /// out wrong or too different (once per change of conclusion).
      /// </summary>
      public event Action<CorrectionInfo> CorrectionApplied;

      public void Reset()
      {
         correction = TimeSpan.Zero;
         lastConclusion = null;
      }

      /// <summary>
      /// Without a reference time, or without a reported date, the time is returned unchanged.
      /// </summary>
      public NmeaDateTime Correct(NmeaDateTime rxTime, DateTime? referenceTimeUtc)
      {
         if (referenceTimeUtc == null || rxTime.TimeState != NmeaTimeTracker.TimeState.DateTimeValid) {
            return rxTime;
         }

         int eras;
         var conclusion = examiner.Examine(rxTime.Time, referenceTimeUtc.Value, out eras);
         var action = TimeCorrectionAction.None;

         if (conclusion == DateTimeDiffExaminer.DateTimeDiffConclusion.WrongDate) {
            var newCorrection = TimeSpan.FromTicks(DateTimeDiffExaminer.GpsEra.Ticks * eras);
            if (newCorrection != correction) {
               correction = newCorrection;
               action = TimeCorrectionAction.Adjust;
            }
         }
         else if (conclusion == DateTimeDiffExaminer.DateTimeDiffConclusion.DatesMatch && correction != TimeSpan.Zero) {
            correction = TimeSpan.Zero;
            action = TimeCorrectionAction.StopAdjusting;
         }

         bool conclusionNews = conclusion != lastConclusion && conclusion != DateTimeDiffExaminer.DateTimeDiffConclusion.DatesMatch;
         lastConclusion = conclusion;
         if (action != TimeCorrectionAction.None || conclusionNews) {
            CorrectionApplied?.Invoke(new CorrectionInfo(rxTime, referenceTimeUtc.Value, conclusion, action, correction));
         }

         return new NmeaDateTime(rxTime.Time + correction, rxTime.TimeState);
      }
   }
}
