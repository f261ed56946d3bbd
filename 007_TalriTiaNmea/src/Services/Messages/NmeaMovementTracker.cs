/*
 * Merges the GGA and RMC values of one receiver epoch into a single MovementParams. It raises
 * MovementParamsReceived once per epoch for each flag combination passed to the constructor, as
 * soon as every flag of that combination has been received. Each message first goes through an
 * internal time tracker; a new epoch, lost time tracking or a backward time jump clears the values
 * and notification marks before the message is applied. Time settings and time events are
 * forwarded to that tracker.
 */
using TalriTiaNmea.BaseTypes;
using TalriTiaNmea.Constants;
using TalriTiaNmea.Messages;
using System;
using System.Collections.Generic;



namespace TalriTiaNmea.Services.Messages
{
   public class NmeaMovementTracker : INmeaTracker
   {
      /// <summary>
      /// Bit flags for the params; when a combination is used as a tracker key, all of its bits
      /// must be received before it fires.
      /// </summary>
      [Flags]
      public enum TrackedParams
      {
         SpeedOverGround  = 0b0000_0001,
         Heading          = 0b0000_0010,
         SurfacePosition  = 0b0000_0100,
         Altitude         = 0b0000_1000,
         FixQuality       = 0b0001_0000,
         RmcValidity      = 0b0010_0000,
      }

      /// <summary>
      /// This set needs both GGA and RMC in one epoch, since altitude comes only from GGA and speed
      /// and heading only from RMC.
      /// </summary>
      public static readonly TrackedParams AllMovementParams = TrackedParams.SpeedOverGround | TrackedParams.Heading | TrackedParams.SurfacePosition | TrackedParams.Altitude;
      public static readonly TrackedParams AllMovementButAltitudeParams = AllMovementParams & (~TrackedParams.Altitude);

      public struct MovementParams
      {
         public NmeaGeoPoint SurfacePos;
         public double? Altitude;
         public double? Heading;
         public double? SpeedOverGroundKnots;
         public FixQuality? FixQuality;
         public bool? RmcValidity;

         /// <summary>
         /// Each flag in the set needs a non-null value, and flags are removed as they are checked.
         /// Any bit left outside the six known ones makes the result false. E.g. Heading | Altitude
         /// with Altitude null gives false.
         /// </summary>
         public bool CheckAllParamsValid(TrackedParams trackedParams)
         {
            var dict = new Dictionary<TrackedParams, object> {
               { TrackedParams.SurfacePosition, SurfacePos },
               { TrackedParams.Altitude, Altitude },
               { TrackedParams.Heading, Heading },
               { TrackedParams.SpeedOverGround, SpeedOverGroundKnots },
               { TrackedParams.FixQuality, FixQuality },
               { TrackedParams.RmcValidity, RmcValidity },
            };

            foreach (var kv in dict) {
               if (trackedParams.HasFlag(kv.Key)) {
                  if (kv.Value==null) {
                     return false;
                  }

                  trackedParams = trackedParams & ~kv.Key;
               }
            }

            if (trackedParams != 0) {
               return false;
            }

            return true;
         }
      }

      public class MovementTrackerEventArgs
      {
         public readonly TrackedParams TrackedParamsSet;
         public readonly MovementParams MovementParams;

         /// <summary>
         /// Flags marked as received may still hold null values, e.g. position after an invalid
         /// fix, so this tells subscribers whether the snapshot is complete.
         /// </summary>
         public bool AllValid => MovementParams.CheckAllParamsValid(TrackedParamsSet);

         public MovementTrackerEventArgs(TrackedParams trackedParamsSet, MovementParams movementParams)
         {
            this.TrackedParamsSet = trackedParamsSet;
            this.MovementParams = movementParams;
         }
      }

      /// <summary>
      /// Keyed by flag combination, each entry recording whether that combination has been reported
      /// in the current epoch.
      /// </summary>
      private readonly Dictionary<TrackedParams, TrackerState> trackers;

      private MovementParams movementParams;
      /// <summary>
      /// Flags received since the last reset, from any message type.
      /// </summary>
      private TrackedParams processedParams;

      public NmeaTimeTracker.InvalidFixHandling InvalidFixMode
      {
         set { timeTracker.InvalidFixMode = value; }
         get { return timeTracker.InvalidFixMode; }
      }

      public DateTime DefaultDateTime
      {
         set { this.timeTracker.DefaultDate = value; }
         get { return this.timeTracker.DefaultDate; }
      }

      public DateTime? ReferenceTimeUtc
      {
         get { return this.timeTracker.ReferenceTimeUtc; }
         set { this.timeTracker.ReferenceTimeUtc = value; }
      }

      public DateTime Time => this.timeTracker.CurrentDateTime;

      public NmeaDateTime NmeaTime => this.timeTracker.CurrentNmeaDateTime;

      public event Action<MovementTrackerEventArgs> MovementParamsReceived;
      public event Action<NmeaTimeTracker.TimeJumpInfo> TimeJumpedBack { add { this.timeTracker.TimeJumpedBack += value; } remove { this.timeTracker.TimeJumpedBack -= value; } }
      public event Action<GpsEraDateTimeCorrector.CorrectionInfo> GpsEraCorrectionApplied { add { this.timeTracker.GpsEraCorrectionApplied += value; } remove { this.timeTracker.GpsEraCorrectionApplied -= value; } }

      private NmeaTimeTracker timeTracker = new NmeaTimeTracker();

      /// <summary>
      /// Each argument becomes one tracker key; passing the same combination twice makes
      /// Dictionary.Add throw.
      /// </summary>
      public NmeaMovementTracker(params TrackedParams[] paramsToTrack)
      {
         this.trackers = new Dictionary<TrackedParams, TrackerState>();

         foreach (var p in paramsToTrack) {
            this.trackers.Add(p, new TrackerState());
         }

         Reset();

         // Subscribed after Reset, so later backward time jumps also clear the collected values.
         this.timeTracker.TimeJumpedBack += (info) => { this.ResetValues(); };
      }

      public void Reset()
      {
         this.timeTracker.Reset();
         this.ResetValues();
      }

      public NmeaMsgIdSet RequiredMessages => new NmeaMsgIdSet(NmeaMsgId.Gga, NmeaMsgId.Rmc);

      public void Feed(NmeaMsg msg)
      {
         if (msg.MsgId == NmeaMsgId.Gga) {
            var gga = (NmeaMsgGga)msg;
            this.Feed(gga);
         }
         else if (msg.MsgId == NmeaMsgId.Rmc) {
            var rmc = (NmeaMsgRmc)msg;
            this.Feed(rmc);
         }
      }

      protected void Feed(NmeaMsgGga gga)
      {
         var ttr = this.timeTracker.Feed(gga);

         if (!this.CheckShouldProcessMessageAndEpoch(ttr)) {
            return;
         }

         // Position and altitude change only with a known, non-Invalid fix quality and unfrozen
         // time; otherwise the earlier values from this epoch, or nulls, stay.
         if (gga.FixQuality.HasValue && gga.FixQuality.Value != FixQuality.Invalid) {
            // update values as they are only valid with particular fix quality (and not freezed - aka True/Moco)
            if (!ttr.Frozen) {
               this.movementParams.SurfacePos = gga.GeoPoint;
               this.movementParams.Altitude = gga.GetHaeAltitude();
            }
         }

         // Fix quality is stored even when it is null or Invalid, so consumers can see why
         // position was not updated.
         this.movementParams.FixQuality = gga.FixQuality;

         // mark params received
         this.processedParams |= TrackedParams.SurfacePosition | TrackedParams.Altitude | TrackedParams.FixQuality;

         // Flags are marked as received whatever the fix was, and the trackers are then checked.
         this.CheckTrackersForNotification();
      }

      protected void Feed(NmeaMsgRmc rmc)
      {
         var ttr = this.timeTracker.Feed(rmc);

         if (!this.CheckShouldProcessMessageAndEpoch(ttr)) {
            return;
         }

         // update values as they are only valid with valid RMC flag
         if (rmc.Validity) {
            // With the RMC validity flag set and unfrozen time, speed, course and position replace
            // earlier values; RMC position overrides any GGA position from the same epoch.
            if (!ttr.Frozen) {
               this.movementParams.SpeedOverGroundKnots = rmc.SpeedOverGroundKnots;
               this.movementParams.Heading = rmc.CourseOverGround;
               this.movementParams.SurfacePos = rmc.GeoPoint;
            }
         }

         // Validity is stored whether true or false.
         this.movementParams.RmcValidity = rmc.Validity;

         // mark params received
         this.processedParams |= TrackedParams.SpeedOverGround | TrackedParams.Heading | TrackedParams.SurfacePosition | TrackedParams.RmcValidity;

         this.CheckTrackersForNotification();
      }

      /// <summary>
      /// Returns false only for a null tracking result. Otherwise it resets on lost tracking or a
      /// new epoch before the caller applies the message, so the first message of an epoch starts
      /// from empty values.
      /// </summary>
      private bool CheckShouldProcessMessageAndEpoch(NmeaTimeTracker.TimeTrackingResult timeTrackingResult)
      {
         if (timeTrackingResult == null) {
            return false; // maybe time excluced by filters...
         }

         if (timeTrackingResult.HasLostTimeTracking()) {
            // discharge states - new daycycle started (~nmea time comparision)
            this.ResetValues();
         }
         else if (timeTrackingResult.IsNewEpochDetected()) {
            this.ResetValues();
         }

         return true;
      }

      private void CheckTrackersForNotification()
      {
         foreach (var kv in this.trackers) {
            // Fires when every bit of the key is among the received flags and the key has not
            // fired this epoch; e.g. AllMovementParams fires on whichever of GGA or RMC arrives
            // second.
            if ((kv.Key & this.processedParams) == kv.Key && !kv.Value.Notified) {
               this.NotifyMovementParamsCollected(kv.Key);
               kv.Value.Notified = true;
            }
         }
      }

      private void NotifyMovementParamsCollected(TrackedParams paramsSet)
      {
         if (this.MovementParamsReceived != null) {
            // The struct is copied into the event args, so later updates do not change what
            // subscribers received.
            var mtpa = new MovementTrackerEventArgs(paramsSet, this.movementParams);
            this.MovementParamsReceived(mtpa);
         }
      }

      private void ResetValues()
      {
         // A fresh struct sets every value back to null.
         this.movementParams = new MovementParams();
         this.processedParams = 0;

         foreach (var kv in this.trackers) {
            kv.Value.Notified = false;
         }
      }

      private class TrackerState
      {
         public bool Notified;
      }
   }
}
