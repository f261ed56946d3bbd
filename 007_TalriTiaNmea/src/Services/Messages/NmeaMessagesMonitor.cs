/*
 * Counts the messages of each id per receiver epoch and raises UndersamplingOccured when fewer
 * arrived than the nominal interval for that id requires. Feed passes each message through an
 * internal time tracker. On a forward epoch change, every known MessageTracker first closes its
 * epoch through AddInterval with the time step, and only then is the current message counted into
 * the new epoch. Trackers are created on the first message of an id, so ids never received are
 * never checked. Totals per id are exposed as MessageStatistics snapshots.
 */
using TalriTiaNmea.Constants;
using TalriTiaNmea.Messages;

using System;
using System.Collections.Generic;

using TalriTiaAppUtilities.Units;

namespace TalriTiaNmea.Services.Messages
{
   public class NmeaMessagesMonitor : INmeaTracker
   {

      // ReSharper disable InconsistentNaming
      private static TimeSpan defaultNominalInterval = new TimeSpan(0, 0, 1);
      // ReSharper restore InconsistentNaming

      public class MessageStatistics
      {
         /// <summary>
         /// Holds a copy of the internal struct, so its values stay as they were when the wrapper
         /// was built.
         /// </summary>
         private readonly MessageStatisticsInternal stats;

         // ReSharper disable once UnusedMember.Local
         private MessageStatistics()
         {
            stats = new MessageStatisticsInternal();
         }

         internal MessageStatistics(MessageStatisticsInternal stats)
         {
            this.stats = stats;
         }

         public long TotalCount => stats.TotalCount;

         public TimeSpan TotalDuration => stats.TotalDuration;

         public double? MeanRoundedIntervalSeconds => stats.MeanRoundedIntervalSeconds;

         public bool HasEverBeenUndersampled => stats.HasEverBeenUndersampled;
      }

      /// <summary>
      /// Running totals for one message id: messages counted, summed epoch durations, and whether a
      /// shortfall was ever reported.
      /// </summary>
      internal struct MessageStatisticsInternal
      {
         public TimeSpan TotalDuration;
         public long TotalCount;

         public bool HasEverBeenUndersampled;

         /// <summary>
         /// Mean interval, rounded to nearest 1/100 of a second
         /// </summary>
         public double? MeanRoundedIntervalSeconds
         {
            get
            {
               // Null until at least one message has been counted, which avoids dividing by zero.
               if (TotalCount <= 0) return null;
               // Seconds per message over all closed epochs; e.g. 10 s with 3 messages gives
               // 3.333, rounded to 3.33.
               var meanIntervalSeconds = TotalDuration.TotalSeconds / TotalCount;
               return Math.Round(meanIntervalSeconds, 2);
            }
         }
      }

      /// <summary>
      /// Per-id counter that accumulates messages in the open epoch and, when the epoch closes,
      /// compares the counts over recent epochs with the nominal interval.
      /// </summary>
      private class MessageTracker
      {

         /// <summary>
         /// Helper class to manage number of messages during certain intervals of time
         /// </summary>
         private class MessagesPerInterval
         {
            public long count;
            public TimeSpan interval;

            // ReSharper disable once MemberHidesStaticFromOuterClass
            public MessagesPerInterval(TimeSpan interval, long count)
            {
               this.count = count;
               this.interval = interval;
            }
         }

         /// <summary>
         /// Info about missing message such as count and intervals
         /// </summary>
         public class MissingInfo
         {
            public readonly long MissingCount;
            public readonly TimeSpan Interval;
            public readonly TimeSpan RelativeTime;

            public MissingInfo(long missingCount, TimeSpan interval, TimeSpan relativeTime)
            {
               this.MissingCount = missingCount;
               this.Interval = interval;
               this.RelativeTime = relativeTime;
            }
         }

         public MessageTracker(bool preciseIntervals)
         {
            this.preciseIntervals = preciseIntervals;
         }

         private readonly bool preciseIntervals;

         /// <summary>
         /// Messages seen since the last AddInterval; it is cleared at the end of that call.
         /// </summary>
         private long countInEpoch = 0;
         private MessageStatisticsInternal stats;

         /// <summary>
         /// Overall processed message count across all processed epochs
         /// </summary>
         public MessageStatisticsInternal Stats => stats;

         // stores occurence counts per epoch intervals, so that we dont have overspreading problem when receiver timestamp 
         // goes ahead UTC time
         private List<MessagesPerInterval> queue = new List<MessagesPerInterval>();

         /// <summary>
         /// Called for the current message after AddInterval has closed the previous epoch, so the
         /// count belongs to the epoch now open.
         /// </summary>
         public void IncrementMessageCount()
         {
            countInEpoch++;
         }

         /// <summary>
         /// Evaluates miss stat after each epoch change (even if tracked message wasn't receiver in certain epoch). 
         /// Meant to be treated as nullable. Null if no misses present
         /// </summary>
         /// <param name="epochInterval"></param>
         /// <param name="nominalInterval"></param>
         /// <returns></returns>
         public MissingInfo AddInterval(TimeSpan epochInterval, TimeSpan nominalInterval)
         {
            // A zero epoch interval is accepted; only negative steps are rejected.
            if (epochInterval < TimeSpan.Zero) {
               throw new ArgumentException("Epoch interval can't be <= 0");
            }

            // The nominal interval is the divisor of the expected-count calculations below, so
            // zero or negative values are rejected.
            if (nominalInterval <= TimeSpan.Zero) {
               throw new ArgumentException("NominalInterval can't be <= 0");
            }

            MissingInfo missingInfo = null;

            // update statistics

            stats.TotalCount += countInEpoch;
            // Totals grow before the shortfall check, so the RelativeTime in any report includes
            // the epoch being closed.
            stats.TotalDuration += epochInterval;

            long desiredInEpoch = countInEpoch;
            // RMC and GGA trackers count at most one message per epoch, so extra copies in one
            // epoch cannot make up for an epoch with none.
            if (preciseIntervals && desiredInEpoch > 1) {
               desiredInEpoch = 1;
            }

            // The queue keeps the closed epochs since the last report or coverage; it is scanned
            // newest first below.
            queue.Add(new MessagesPerInterval(epochInterval, desiredInEpoch));

            TimeSpan? interval = TimeSpan.Zero;
            long messageCount = 0;
            // Widens the window backward one epoch at a time, summing durations and counts. It
            // stops at the first window that is either short of messages or fully covered; if
            // neither happens, the queue is kept for the next call.
            for (int i = queue.Count - 1; i >= 0; i--) {
               interval += queue[i].interval;
               messageCount += queue[i].count;

               long desiredCount = TimeUtils.DivisionCeiling(interval.Value, nominalInterval);
               // Precise trackers use the rounded-up count as the threshold; others report a
               // shortfall only below the rounded-down count, so a partly elapsed nominal interval
               // is not yet missing.
               long desiredCountCeiling2 = preciseIntervals ? desiredCount : TimeUtils.DivisionFloor(interval.Value, nominalInterval);

               // Example, not precise, nominal 2 s, two 1 s epochs without messages, with
               // DivisionCeiling and DivisionFloor rounding interval/nominal up and down: the
               // newest epoch alone gives expected 1 and threshold 0, so the scan goes on. Both
               // epochs give 2 s, threshold 1 and count 0, so one missing message over 2 s is
               // reported.
               if (messageCount < desiredCountCeiling2) {
                  var missedMessageCount = desiredCountCeiling2 - messageCount;
                  queue.Clear();

                  // dont report undersampled events due to time jumping backwards...
                  if (missedMessageCount <= 0) {
                     break;
                  }
                  // RelativeTime is the summed duration of all closed epochs for this id; the
                  // event carries it as EpochsTime.
                  missingInfo = new MissingInfo(missedMessageCount, interval.Value, stats.TotalDuration);

                  stats.HasEverBeenUndersampled = true;

                  break;
               }
               else if (messageCount >= desiredCount) {
                  //reset missing timer
                  missingInfo = new MissingInfo(0, TimeSpan.Zero, stats.TotalDuration);

                  // Full coverage starts the next window fresh; the returned MissingInfo has a
                  // zero count and raises no event.
                  queue.Clear();

                  break;
               }
            }

            // reset epoch state


            countInEpoch = 0;

            // Null when the scan ended without a decision, for example during the first epochs of
            // a nominal interval longer than one epoch.
            return missingInfo;
         }
      }

      /// <summary>
      /// Event payload for a shortfall: the missing count, the window it spans and the receiver
      /// time at which that window ends.
      /// </summary>
      public class UndersamplingInfo
      {
         public readonly TimeSpan NominalInterval;
         public readonly long MessagesMissing;
         public readonly TimeSpan UndersamplingInterval;
         public readonly NmeaDateTime LastReceiverTime;
         public readonly TimeSpan EpochsTime;

         /// <summary>
         /// Window start is the receiver time at the check minus the window length; e.g. a 2 s
         /// window ending at 12:00:05 starts at 12:00:03.
         /// </summary>
         public NmeaDateTime IntervalStart => LastReceiverTime - UndersamplingInterval;

         public NmeaDateTime IntervalEnd => LastReceiverTime;

         public UndersamplingInfo(TimeSpan nominalInterval, long messagesMissing, TimeSpan undersamplingInterval, NmeaDateTime lastReceiverTime, TimeSpan epochsTime)
         {
            NominalInterval = nominalInterval;
            MessagesMissing = messagesMissing;
            UndersamplingInterval = undersamplingInterval;
            LastReceiverTime = lastReceiverTime;
            EpochsTime = epochsTime;
         }
      }

      /// <summary>
      /// One tracker per id seen since the last Reset; each is created in Feed.
      /// </summary>
      private Dictionary<NmeaMsgId, MessageTracker> msgData = new Dictionary<NmeaMsgId, MessageTracker>();
      private readonly NmeaTimeTracker timeTracker = new NmeaTimeTracker() { InvalidFixMode = NmeaTimeTracker.InvalidFixHandling.AllowAfterFirstFix };

      public event Action<NmeaMsgId> MessageReceived;
      public event Action<NmeaMsgId, UndersamplingInfo> UndersamplingOccured;

      /// <summary>
      /// Intervals set by callers; Reset leaves them in place.
      /// </summary>
      private readonly Dictionary<NmeaMsgId, TimeSpan> nominalIntervals = new Dictionary<NmeaMsgId, TimeSpan>();

      public NmeaMessagesMonitor()
      {
         Reset();
      }

      public void Reset()
      {
         // Clears time tracking and all trackers together with their statistics; nominal intervals
         // remain.
         timeTracker.Reset();
         msgData.Clear();
      }

      /// <summary>
      /// Asks for every parsed message, since any id may be monitored.
      /// </summary>
      public NmeaMsgIdSet RequiredMessages => NmeaMsgParser.AllMessages;

      public void SetNominalInterval(NmeaMsgId msgId, double intervalSeconds)
      {
         SetNominalInterval(msgId, TimeUtils.TimeSpanFromSeconds(intervalSeconds));
      }

      public void SetNominalInterval(NmeaMsgId msgId, TimeSpan interval)
      {
         nominalIntervals[msgId] = interval;
      }

      /// <summary>
      /// MessageReceived fires for every message, including later GSV parts and messages the time
      /// tracker gives no result for.
      /// </summary>
      public void Feed(NmeaMsg msg)
      {
         MessageReceived?.Invoke(msg.MsgId);

         // filter second+ part of multipart messages, to collect single message stats
         if (!CheckSingleOrFirstPartOfMultipartMessage(msg)) {
            return;
         }

         // A null result means the message gets no timing, so it is neither counted nor used to
         // close epochs.
         var result = timeTracker.Feed(msg);
         if (result == null) {
            return;
         }

         // A backward epoch change closes no epoch and counts nothing, so a time reset does not
         // produce false shortfall reports.
         if (result.EpochChange != null && !result.EpochChange.Forward) {
            return; // dont process messages on time reset
         }

         // process previous epoch changes if needed
         foreach (var kv in msgData) {
            NmeaMsgId msgId = kv.Key;
            var tracker = msgData[msgId];

            if (result.EpochChange != null) {
               var nominalInterval = GetNominalInterval(msgId);
               var checkResult = tracker.AddInterval(result.EpochChange.TimeStep, nominalInterval);
               CheckIntervalViolationOccured(msgId, result.CurrentTrackedTime, checkResult);
            }
         }

         // process current message

         if (!msgData.ContainsKey(msg.MsgId)) {
            // RMC and GGA get precise tracking, as described in AddInterval.
            var preciseIntervals = msg.MsgId == NmeaMsgId.Rmc || msg.MsgId == NmeaMsgId.Gga;
            msgData.Add(msg.MsgId, new MessageTracker(preciseIntervals));
         }

         // dont track messages with undefined or invalid time
         if (result.CurrentTrackedTime.TimeState != NmeaTimeTracker.TimeState.DateTimeInvalid) {
            // Messages with an invalid date/time still get a tracker created above but add nothing
            // to its count.
            var tracker = msgData[msg.MsgId];
            tracker.IncrementMessageCount();
         }
      }

      /// <summary>
      /// Returns null for an id not seen since Reset.
      /// </summary>
      public MessageStatistics GetStatisticsForMessage(NmeaMsgId msgId)
      {
         if (msgData.ContainsKey(msgId)) {
            return new MessageStatistics(msgData[msgId].Stats);
         }

         return null;
      }

      /// <summary>
      /// Builds fresh wrappers, each holding a copy of the totals at this moment.
      /// </summary>
      public Dictionary<NmeaMsgId, MessageStatistics> GetStatistics()
      {
         var res = new Dictionary<NmeaMsgId, MessageStatistics>();

         foreach (var kv in msgData) {
            res.Add(kv.Key, new MessageStatistics(kv.Value.Stats));
         }

         return res;
      }

      private void CheckIntervalViolationOccured(NmeaMsgId msgId, NmeaDateTime lastReceiverTime, MessageTracker.MissingInfo checkResult)
      {
         // Only reports with a positive missing count reach subscribers; zero-count results and
         // nulls are dropped.
         if (checkResult != null && checkResult.MissingCount > 0 && UndersamplingOccured != null) {
            UndersamplingOccured(
               msgId, 
               new UndersamplingInfo(GetNominalInterval(msgId), checkResult.MissingCount, checkResult.Interval, lastReceiverTime, checkResult.RelativeTime)
            );
         }
      }

      /// <summary>
      /// GSV is spread over several parts per epoch; counting only part 1 makes a multi-part set
      /// count as one message.
      /// </summary>
      private bool CheckSingleOrFirstPartOfMultipartMessage(NmeaMsg msg)
      {
         if (msg.MsgId == NmeaMsgId.Gsv) {
            var gsv = (NmeaMsgGsv)msg;
            return gsv.messageNumber == 1;
         }

         return true;
      }

      /// <summary>
      /// Falls back to one second when no interval was set for the id.
      /// </summary>
      private TimeSpan GetNominalInterval(NmeaMsgId msgId)
      {
         if (nominalIntervals.ContainsKey(msgId)) {
            return nominalIntervals[msgId];
         }

         return defaultNominalInterval;
      }
   }
}
