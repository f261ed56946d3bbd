/*
 * Polls the unit for RTCM data, returning only results that differ from the previous one. Polling
 * intervals shorter than one second are raised.
 */
using System;
using WelleVia.Remote.Device.Core;

namespace WelleVia.Remote.Recorder
{
    public class RtcmLogRetriever : GsgUnitNonBufferedLogRetriever
    {
        public RtcmLogRetriever(TimeSpan pollingInterval)
            : base(pollingInterval < TimeSpan.FromSeconds(1) ? TimeSpan.FromSeconds(0.9) : pollingInterval)
        {
        }

        protected override string GetLogString(GsgUnit gsgUnit)
        {
            return gsgUnit.QueryRtcm();
        }
    }
}
