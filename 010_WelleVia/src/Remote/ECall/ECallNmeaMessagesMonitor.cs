/*
 * Turns receiver NMEA message statistics acks into a per-message summary and warning log lines.
 * Mean intervals are copied from each statistics update. Each reported undersampling gap is
 * logged, and it is counted as critical when its epochs time exceeds
 * NonCriticalMissingMessageInterval. For each message id, logging stops after ten acks that
 * carried gaps for it.
 */
using System;
using System.Collections.Generic;
using TalriTiaNmea.Constants;
using WelleVia.Remote.Receiver;
using TalriTiaAppUtilities.Common;
using TalriTiaNmea.Services.Messages;

namespace WelleVia.Remote.ECall
{
    class ECallNmeaMessagesMonitor : ECallMonitorBase
    {
        const int maxMissingMessagesLogNotifications = 10;

        public TimeSpan NonCriticalMissingMessageInterval
        {
            get
            {
                return nonCriticalMissingInterval;
            }
            set
            {
                nonCriticalMissingInterval = value;
            }
        }

        public ImmutableDict<NmeaMsgId, MessageInfo> MessagesInfo
        {
            get
            {
                return messagesInfo;
            }
        }

        public struct MessageInfo
        {
            public double? MeanRoundedIntervalSeconds;
            public bool HasEverBeenCriticallyUndersampled;
        }

        /// <summary>
        /// Replaced with the result of SetItem on every change instead of being edited in place.
        /// </summary>
        private ImmutableDict<NmeaMsgId, MessageInfo> messagesInfo = new ImmutableDict<NmeaMsgId, MessageInfo>();

        /// <summary>
        /// For each message id, the number of acks with undersampling events seen so far; it is
        /// compared against maxMissingMessagesLogNotifications.
        /// </summary>
        private Dictionary<NmeaMsgId, int> missingMessagesNotificationIndexes = new Dictionary<NmeaMsgId, int>();
        private TimeSpan nonCriticalMissingInterval;

        public ECallNmeaMessagesMonitor(IECallLogger logger) : base(logger)
        {
            // With zero, any gap with a positive epochs time counts as critical.
            nonCriticalMissingInterval = TimeSpan.Zero;
        }

        public override void OnCommandBegin()
        {
        }

        public override void ProcessEvent(IECallCommandAck ack)
        {
            if (ack is ReceiverNmeaMessagesInfoAck)
            {
                NmeaMessagesInfo info = ((ReceiverNmeaMessagesInfoAck)ack).Info;
                if (info.Statistics != null)
                {
                    foreach (var pair in info.Statistics)
                    {
                        // Reading the existing entry first keeps HasEverBeenCriticallyUndersampled
                        // while the mean interval is replaced.
                        MessageInfo msgInfo = messagesInfo.GetValueOrDefault(pair.Key);
                        msgInfo.MeanRoundedIntervalSeconds = pair.Value.MeanRoundedIntervalSeconds;
                        messagesInfo = messagesInfo.SetItem(pair.Key, msgInfo);
                    }
                }
                if (info.UndersamplingEvents != null)
                {
                    foreach (var pair in info.UndersamplingEvents)
                    {
                        NmeaMsgId msgId = pair.Key;
                        if (!missingMessagesNotificationIndexes.ContainsKey(msgId))
                        {
                            missingMessagesNotificationIndexes.Add(msgId, 0);
                        }
                        // The first ten acks with gaps for an id (counter 0 to 9) are logged and
                        // update the critical flag; later acks are only counted.
                        if (missingMessagesNotificationIndexes[msgId] < maxMissingMessagesLogNotifications)
                        {
                            MessageInfo msgMissingInfo = messagesInfo.GetValueOrDefault(pair.Key);
                            ImmutableList<NmeaMessagesMonitor.UndersamplingInfo> undersamplingList = pair.Value;
                            foreach (NmeaMessagesMonitor.UndersamplingInfo undersamplingInfo in undersamplingList)
                            {
                                // Example: with the interval set to 2 s, a gap of 3 s is critical
                                // and sets the sticky flag, while a gap of 1 s is logged with the
                                // configuration note.
                                bool missingIntervalIsCritical = undersamplingInfo.EpochsTime > nonCriticalMissingInterval;
                                msgMissingInfo.HasEverBeenCriticallyUndersampled = msgMissingInfo.HasEverBeenCriticallyUndersampled || missingIntervalIsCritical;
                                messagesInfo = messagesInfo.SetItem(pair.Key, msgMissingInfo);
                                string notifsg = String.Format(
                                    "Detected {0} missing NMEA {1} message(s) between rcv time {2} and {3}{4}",
                                    undersamplingInfo.MessagesMissing,
                                    msgId.ToNmeaString(),
                                    undersamplingInfo.IntervalStart.ToString(),
                                    undersamplingInfo.IntervalEnd.ToString(),
                                    missingIntervalIsCritical ? String.Empty : ", not taking into account due to configuration");
                                Log(info.UpdateMonotonicTime, ECallLogRecordType.Warning, notifsg);
                            }
                            // True on the tenth logged ack (counter 9), so the cut-off notice
                            // appears once, after that ack's gap lines.
                            if (missingMessagesNotificationIndexes[msgId] + 1 >= maxMissingMessagesLogNotifications)
                            {
                                Log(info.UpdateMonotonicTime, ECallLogRecordType.Warning,
                                    "Too many missing message events for {0} message, no more notifications will be made",
                                    msgId.ToNmeaString());
                            }
                        }
                        // Incremented once per ack for this id, however many gaps the ack holds.
                        missingMessagesNotificationIndexes[msgId]++;
                    }
                }
            }
        }
    }
}
