/*
 * Maps an event type to a newly created editor for that type, so each call returns a separate
 * control. Seven types are handled. Any other value throws NotImplementedException, so a new event
 * type needs its own case here before it can be edited.
 */
namespace GsgUi.Editors.EventEditor
{
    public static class GsgEventEditorFactory
    {
        /// <summary>
        /// Returns the base editor type, so callers can use EventToView and ViewToEvent without
        /// knowing which concrete editor they received.
        /// </summary>
        public static GsgEventEditor Create(WelleVia.Editors.Events.GsgEventType eventType)
        {
            switch (eventType)
            {
                case WelleVia.Editors.Events.GsgEventType.AbsPower:
                    return new GsgEventEditorAbsPower();
                case WelleVia.Editors.Events.GsgEventType.RelPower:
                    return new GsgEventEditorRelPower();
                case WelleVia.Editors.Events.GsgEventType.Duplicate:
                    return new GsgEventEditorDuplicate();
                case WelleVia.Editors.Events.GsgEventType.Multipath:
                    return new GsgEventEditorMultipath();
                case WelleVia.Editors.Events.GsgEventType.Delete:
                    return new GsgEventEditorDelete();
                case WelleVia.Editors.Events.GsgEventType.NavBits:
                    return new GsgEventEditorNavBits();
                case WelleVia.Editors.Events.GsgEventType.PropEnv:
                    return new GsgEventEditorPropEnv();
                default:
                    throw new System.NotImplementedException();
            }
        }
    }
}
