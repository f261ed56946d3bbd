using System;
using System.Collections.Generic;

using TalriTiaNmea.BaseTypes;
using TalriTiaNmea.Constants;
using TalriTiaNmea.Messages;

namespace TalriTiaNmea.Services.Messages
{
   /// <summary>
   /// Follows the receiver time through GGA and RMC sentences and splits the message stream into
   /// epochs (messages sharing one time). GGA carries no date: it takes the date of the last RMC,
   /// or DefaultDate before any RMC, and moves on a day when its time of day wraps past midnight.
   /// Other messages carry no time and belong to the current epoch.
   /// </summary>
   public class NmeaTimeTracker
   {
      /// <summary>
      /// What to do with the time of messages reporting no fix (GGA fix quality invalid or empty,
      /// RMC status not "A").
      /// </summary>
      public enum InvalidFixHandling
      {
         /// <summary>Their time is tracked like any other.</summary>
         AllowAlways,
         /// <summary>They are dropped (Feed gives null) until a message with a fix was seen.</summary>
         AllowAfterFirstFix,
         /// <summary>RMC time is tracked; a GGA without fix joins the current epoch unread.</summary>
         AcceptRmcDateTime,
      }

      public enum TimeState
      {
         DateTimeInvalid,
         /// <summary>Time of day reported, date assumed (DefaultDate).</summary>
         TimeOnly,
         DateTimeValid,
      }

      public class EpochChange
      {
         /// <summary>
         /// Receiver time step from the previous epoch: negative when time went back, zero for
         /// the first epoch after a (re)start and for a repeated (frozen) time.
         /// </summary>
         public readonly TimeSpan TimeStep;

         /// <summary>
         /// False for the first epoch, which has no previous one.
         /// </summary>
         public readonly bool HasPrevious;

         public EpochChange(TimeSpan timeStep, bool hasPrevious)
         {
            TimeStep = timeStep;
            HasPrevious = hasPrevious;
         }

         public bool Forward => TimeStep >= TimeSpan.Zero;

         /// <summary>
         /// The step continues the previous epoch without going back.
         /// </summary>
         public bool StepMonotonic => HasPrevious && Forward;

         public TimeSpan MonotonicTimeStep => StepMonotonic ? TimeStep : TimeSpan.Zero;
      }

      public class TimeJumpInfo
      {
         /// <summary>
         /// Receiver time after the jump.
         /// </summary>
         public readonly NmeaDateTime ReceiverTime;
         public readonly NmeaDateTime PreviousTime;

         public TimeJumpInfo(NmeaDateTime receiverTime, NmeaDateTime previousTime)
         {
            ReceiverTime = receiverTime;
            PreviousTime = previousTime;
         }

         /// <summary>
         /// Negative: how far the time went back.
         /// </summary>
         public TimeSpan TimeDiff => ReceiverTime.Time - PreviousTime.Time;

         /// <summary>
         /// A jump back by whole seconds is what a receiver does when it learns a larger number of
         /// leap seconds; e.g. a 2 s jump back suggests 2 leap seconds more.
         /// </summary>
         public int PresumableLeapSecondsDiff => (int)Math.Round(-TimeDiff.TotalSeconds);
      }

      public class TimeTrackingResult
      {
         /// <summary>
         /// Not null when this message started a new epoch.
         /// </summary>
         public readonly EpochChange EpochChange;
         public readonly NmeaDateTime CurrentTrackedTime;
         /// <summary>
         /// The receiver repeats the time of the previous epoch (a second GGA or RMC with the same
         /// time), so the epoch holds no new measurement.
         /// </summary>
         public readonly bool Frozen;
         public readonly bool TimeBeingTracked;
         private readonly bool lostTimeTracking;

         public TimeTrackingResult(EpochChange epochChange, NmeaDateTime currentTrackedTime, bool frozen,
            bool timeBeingTracked, bool lostTimeTracking)
         {
            EpochChange = epochChange;
            CurrentTrackedTime = currentTrackedTime;
            Frozen = frozen;
            TimeBeingTracked = timeBeingTracked;
            this.lostTimeTracking = lostTimeTracking;
         }

         /// <summary>
         /// The time went back or was lost, so data of earlier epochs does not continue here.
         /// </summary>
         public bool HasLostTimeTracking() => lostTimeTracking;

         public bool IsNewEpochDetected() => EpochChange != null;
      }

      /// <summary>
      /// Smallest step back reported by TimeJumpedBack.
      /// </summary>
      public static readonly TimeSpan TimeJumpThreshold = TimeSpan.FromSeconds(1);

      private static readonly TimeSpan halfDay = TimeSpan.FromHours(12);

      private readonly GpsEraDateTimeCorrector gpsEraCorrector = new GpsEraDateTimeCorrector();
      private readonly HashSet<NmeaMsgId> messagesInEpoch = new HashSet<NmeaMsgId>();

      private NmeaDateTime current;
      /// <summary>
      /// Receiver time of the current epoch before era correction; epochs are compared on it.
      /// </summary>
      private NmeaDateTime rawCurrent;
      /// <summary>
      /// Date given to GGA times: the last RMC date, or DefaultDate, moved on at midnight.
      /// </summary>
      private DateTime? day;
      private bool dayReported;
      private bool frozen;
      private bool fixSeen;

      public InvalidFixHandling InvalidFixMode { get; set; } = InvalidFixHandling.AllowAlways;

      /// <summary>
      /// UTC date given to GGA times before any RMC date is known.
      /// </summary>
      public DateTime DefaultDate { get; set; } = DateTime.UtcNow.Date;

      /// <summary>
      /// Time the receiver should report; when set, receiver dates whole GPS eras off are
      /// corrected. Null turns correction off.
      /// </summary>
      public DateTime? ReferenceTimeUtc { get; set; }

      public NmeaDateTime CurrentNmeaDateTime => current;

      public DateTime CurrentDateTime => current.Time;

      /// <summary>
      /// The tracked time went back or became unknown, or an RMC showed the date assumed for it
      /// wrong.
      /// </summary>
      public event EventHandler Invalidated;

      public event Action<TimeJumpInfo> TimeJumpedBack;

      public event Action<GpsEraDateTimeCorrector.CorrectionInfo> GpsEraCorrectionApplied
      {
         add { gpsEraCorrector.CorrectionApplied += value; }
         remove { gpsEraCorrector.CorrectionApplied -= value; }
      }

      public void Reset()
      {
         current = default(NmeaDateTime);
         rawCurrent = default(NmeaDateTime);
         day = null;
         dayReported = false;
         frozen = false;
         fixSeen = false;
         messagesInEpoch.Clear();
         gpsEraCorrector.Reset();
      }

      /// <summary>
      /// Null when the message is dropped under InvalidFixMode.
      /// </summary>
      public TimeTrackingResult Feed(NmeaMsg msg)
      {
         NmeaTime time;
         NmeaDate date = null;
         bool fixValid;

         if (msg is NmeaMsgGga gga) {
            time = gga.UtcTime;
            fixValid = gga.FixQuality.HasValue && gga.FixQuality.Value != FixQuality.Invalid;
         }
         else if (msg is NmeaMsgRmc rmc) {
            time = rmc.UtcTime;
            date = rmc.Date;
            fixValid = rmc.Validity;
         }
         else {
            return ResultWithoutTime();
         }

         if (fixValid) {
            fixSeen = true;
         }
         else if (InvalidFixMode == InvalidFixHandling.AllowAfterFirstFix && !fixSeen) {
            return null;
         }
         else if (InvalidFixMode == InvalidFixHandling.AcceptRmcDateTime && msg.MsgId == NmeaMsgId.Gga) {
            return ResultWithoutTime();
         }

         if (time == null) {
            bool wasValid = current.IsValid;
            if (wasValid) {
               Invalidate();
            }
            return new TimeTrackingResult(null, current, false, false, wasValid);
         }

         var raw = MakeRawTime(time, date);
         var corrected = gpsEraCorrector.Correct(raw, ReferenceTimeUtc);

         EpochChange change = null;
         bool lost = false;
         if (!rawCurrent.IsValid) {
            change = new EpochChange(TimeSpan.Zero, false);
            frozen = false;
         }
         else if (raw.Time != rawCurrent.Time) {
            var step = raw.Time - rawCurrent.Time;
            if (step < TimeSpan.Zero) {
               lost = true;
               var jump = new TimeJumpInfo(corrected, current);
               if (-step >= TimeJumpThreshold) {
                  TimeJumpedBack?.Invoke(jump);
               }
               Invalidated?.Invoke(this, EventArgs.Empty);
            }
            change = new EpochChange(step, true);
            frozen = false;
         }
         else if (messagesInEpoch.Contains(msg.MsgId)) {
            // the same sentence with the same time again: the receiver holds its time
            change = new EpochChange(TimeSpan.Zero, true);
            frozen = true;
         }

         if (change != null) {
            messagesInEpoch.Clear();
         }
         messagesInEpoch.Add(msg.MsgId);
         rawCurrent = raw;
         current = corrected;

         return new TimeTrackingResult(change, current, frozen, true, lost);
      }

      private TimeTrackingResult ResultWithoutTime()
      {
         return new TimeTrackingResult(null, current, frozen, current.IsValid, false);
      }

      private NmeaDateTime MakeRawTime(NmeaTime time, NmeaDate date)
      {
         if (date != null) {
            day = date.Date;
            dayReported = true;
            // a date learned for a time tracked so far without one applies to the current epoch
            if (rawCurrent.TimeState == TimeState.TimeOnly) {
               // the date assumed so far was wrong: what users took with it is no longer valid
               if (rawCurrent.Time.Date != date.Date) {
                  Invalidated?.Invoke(this, EventArgs.Empty);
               }
               rawCurrent = new NmeaDateTime(date.Date + rawCurrent.Time.TimeOfDay, TimeState.DateTimeValid);
            }
            return new NmeaDateTime(time.Combine(date), TimeState.DateTimeValid);
         }

         var state = dayReported ? TimeState.DateTimeValid : TimeState.TimeOnly;
         var result = (day ?? DateTime.SpecifyKind(DefaultDate.Date, DateTimeKind.Utc)) + time.TimeOfDay;

         // time of day wrapped past midnight: the next day starts
         if (rawCurrent.IsValid && rawCurrent.Time - result > halfDay) {
            result += TimeSpan.FromDays(1);
         }
         day = result.Date;

         return new NmeaDateTime(result, state);
      }

      private void Invalidate()
      {
         current = default(NmeaDateTime);
         rawCurrent = default(NmeaDateTime);
         frozen = false;
         messagesInEpoch.Clear();
         Invalidated?.Invoke(this, EventArgs.Empty);
      }
   }
}
