using System;
using TalriTiaNmea.BaseTypes;
using WelleVia.Editors.Events;
using WelleVia.Translation;
using GsgUi.Translation;

namespace GsgUi.Editors.EventEditor
{
    /// <summary>
    /// Texts shown for event types and targets in FormGsgEventParams, and the way back from a shown
    /// text to the enum. Every value has its own text, so each text maps back to one value.
    /// </summary>
    public static class GsgEventUiAdaptor
    {
        public static string GetEventTypeString(GsgEventType type)
        {
            switch (type)
            {
                case GsgEventType.AbsPower:
                    return GsgUiTranslation.EventTypeAbsPower();
                case GsgEventType.RelPower:
                    return GsgUiTranslation.EventTypeRelPower();
                case GsgEventType.Duplicate:
                    return GsgUiTranslation.EventTypeDuplicate();
                case GsgEventType.Delete:
                    return GsgUiTranslation.EventTypeDelete();
                case GsgEventType.Multipath:
                    return GsgUiTranslation.EventTypeMultipath();
                case GsgEventType.NavBits:
                    return GsgUiTranslation.EventTypeNavBits();
                case GsgEventType.PropEnv:
                    return GsgUiTranslation.EventTypePropEnv();
                default:
                    return type.ToString();
            }
        }

        /// <summary>
        /// Throws when the text is not the text of any event type.
        /// </summary>
        public static GsgEventType DetectEventTypeByEventTypeString(string text)
        {
            foreach (GsgEventType type in Enum.GetValues(typeof(GsgEventType)))
            {
                if (GetEventTypeString(type) == text)
                    return type;
            }
            throw new ArgumentOutOfRangeException(nameof(text), text, "Unknown event type");
        }

        /// <summary>
        /// "Satellite PRN GPS": the PRN itself is entered beside the target.
        /// </summary>
        public static string GetTargetPrnGnssString(GnssType gnss)
        {
            return GsgUiTranslation.EventTargetPrn() + " " + GetGnssName(gnss);
        }

        public static string GetTargetSatelliteSystemString(GnssType gnss)
        {
            return GsgUiTranslation.EventTargetSystem() + " " + GetGnssName(gnss);
        }

        /// <summary>
        /// The system named by a PRN or system target text; Unknown for the scenario and channel
        /// targets.
        /// </summary>
        public static GnssType DetectGnssTypeByTargetString(string text)
        {
            foreach (GnssType gnss in GnssDescription.GetGnssTypes())
            {
                if (text == GetTargetPrnGnssString(gnss) || text == GetTargetSatelliteSystemString(gnss))
                    return gnss;
            }
            return GnssType.Unknown;
        }

        public static GsgEventTargetType DetectEventTargetTypeByTargetTypeString(string text)
        {
            if (text == GsgUiTranslation.EventTargetScenario())
                return GsgEventTargetType.Scenario;
            if (text == GsgUiTranslation.EventTargetChannel())
                return GsgEventTargetType.Channel;

            foreach (GnssType gnss in GnssDescription.GetGnssTypes())
            {
                if (text == GetTargetPrnGnssString(gnss))
                    return GsgEventTargetType.SatelliteId;
                if (text == GetTargetSatelliteSystemString(gnss))
                    return GsgEventTargetType.SatelliteSystem;
            }
            return GsgEventTargetType.Unknown;
        }

        private static string GetGnssName(GnssType gnss)
        {
            return GnssTranslation.Translate(GnssDescription.GetName(gnss));
        }
    }
}
