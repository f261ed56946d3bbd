/*
 * Registers the eight navigation message log fields, each with a short key such as "sat_id" and a
 * translated label, on one shared instance. The registration runs in the static constructor, so it
 * happens once, before Instance is first used.
 */
using WelleVia.Remote.Device.Core;
using WelleVia.Translation;

namespace WelleVia.Remote.Recorder
{
    internal class NavMsgLogFieldDescription : AdvancedLogFieldsDescription<NavMsgFieldType>
    {
        /// <summary>
        /// Public and not readonly, so code outside this class can replace the shared instance.
        /// </summary>
        public static NavMsgLogFieldDescription Instance;

        static NavMsgLogFieldDescription()
        {
            Instance = new NavMsgLogFieldDescription();
            Instance.Register(NavMsgFieldType.ScenarioTime, "time", WelleViaTranslation.AdvLogScenarioTimeLabel());
            Instance.Register(NavMsgFieldType.UtcTime, "utc_time", WelleViaTranslation.AdvLogUtcTime());
            Instance.Register(NavMsgFieldType.SatelliteId, "sat_id", WelleViaTranslation.AdvLogSatelliteIdLabel());
            Instance.Register(NavMsgFieldType.SignalType, "signal_type", WelleViaTranslation.AdvLogNavMessageSignalType());
            Instance.Register(NavMsgFieldType.MessageFormat, "message_format", WelleViaTranslation.AdvLogNavMessageFormat());
            Instance.Register(NavMsgFieldType.SubframeId, "sf_id", WelleViaTranslation.AdvLogNavMessageSubframeId());
            Instance.Register(NavMsgFieldType.PageId, "pg_id", WelleViaTranslation.AdvLogNavMessagePageId());
            Instance.Register(NavMsgFieldType.Message, "msg", WelleViaTranslation.AdvLogNavMessageData());
        }

        public NavMsgLogFieldDescription()
        {
        }
    }
}
