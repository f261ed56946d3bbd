/*
 * Declares one Visit overload for each of seven event classes, so an implementer handles each
 * event kind in its own method.
 */
namespace WelleVia.Editors.Events
{
    public interface IGsgEventVisitor 
    {
        void Visit(GsgEventRelPower gsgEvent);
        void Visit(GsgEventAbsPower gsgEvent);
        void Visit(GsgEventDuplicate gsgEvent);
        void Visit(GsgEventMultipath gsgEvent);
        void Visit(GsgEventDelete gsgEvent);
        void Visit(GsgEventNavBits gsgEvent);
        void Visit(GsgEventPropEnv gsgEvent);
    }
}
