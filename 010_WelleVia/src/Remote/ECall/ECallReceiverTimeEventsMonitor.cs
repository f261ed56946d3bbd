/*
 * Logs receiver time problems reported in GPS era correction acks and ignores every other ack
 * type. Each ack gets two independent checks, one on the date-difference conclusion and one on the
 * correction action, so a single ack can log from both. Timestamps come from the ack's monotonic
 * time.
 */
using System;
using System.Linq;
using TalriTiaNmea.Constants;
using WelleVia.Remote.Receiver;

namespace WelleVia.Remote.ECall
{
    class ECallReceiverTimeEventsMonitor : ECallMonitorBase
    {
        public ECallReceiverTimeEventsMonitor(IECallLogger logger) : base(logger)
        {
        }

        public override void OnCommandBegin()
        {
        }

        public override void ProcessEvent(IECallCommandAck ack)
        {
            if (ack is AckDataWrapper<ReceiverGpsEraCorrectionInfo>)
            {
                ReceiverGpsEraCorrectionInfo info = ((AckDataWrapper<ReceiverGpsEraCorrectionInfo>)ack).Data;

                // AbsDatesTooDifferent and WrongDate exclude each other; any other conclusion logs
                // nothing here.
                if (info.Info.TimeDiffExplanation == TalriTiaNmea.Services.Messages.DateTimeDiffExaminer.DateTimeDiffConclusion.AbsDatesTooDifferent)
                {
                    Log(info.MonotonicTimestamp, ECallLogRecordType.Warning, String.Format("Time determined by the receiver ({0}) is very different from expected. Ensure the receiver is really connected to the GSG unit being used in the test", info.Info.OriginalRxTime.ToString()));
                }
                else if (info.Info.TimeDiffExplanation == TalriTiaNmea.Services.Messages.DateTimeDiffExaminer.DateTimeDiffConclusion.WrongDate)
                {
                    Log(info.MonotonicTimestamp, ECallLogRecordType.Warning, String.Format("Receiver reports wrong date: {0}", info.Info.OriginalRxTime.ToString()));
                    Log(info.MonotonicTimestamp, ECallLogRecordType.Warning, "This may be caused by wrong resolution of GPS era (1024 weeks) ambiguity when the receiver uses only GPS data");
                }

                if (info.Info.CorrectionActionTaken == TalriTiaNmea.Services.Messages.GpsEraDateTimeCorrector.TimeCorrectionAction.Adjust)
                {
                    // Converts the correction in days to whole weeks, truncating toward zero. For
                    // example, 7168 days gives 1024 weeks, and a negative correction gives a
                    // negative count.
                    long erasCorrected = (long)(info.Info.CorrectionForGpsEra.TotalDays / 7);
                    string notificationMsg = String.Format("Receiver time will be corrected by {0} weeks", erasCorrected);
                    Log(info.MonotonicTimestamp, ECallLogRecordType.Warning, notificationMsg);
                }
                else if (info.Info.CorrectionActionTaken == TalriTiaNmea.Services.Messages.GpsEraDateTimeCorrector.TimeCorrectionAction.StopAdjusting)
                {
                    Log(info.MonotonicTimestamp, ECallLogRecordType.Info, "Receiver now reports correct date (resolution of GPS era ambiguity is successfull). Receiver time correction is now disabled");
                }
            }
        }
    }
}
