/*
 * Maps each GsgEventType to a newly built event with default values, creating one per call.
 * GsgEventsManager.Load calls it for every enum value to build its parsing prototypes.
 */
using System;

namespace WelleVia.Editors.Events

{

public static class GsgEventFactory
{
    public static GsgEvent Create(GsgEventType type)
    {
        switch (type)
        {
            case GsgEventType.AbsPower:
                return new GsgEventAbsPower();

            case GsgEventType.RelPower:
                return new GsgEventRelPower();

            case GsgEventType.Duplicate:
                return new GsgEventDuplicate();

            case GsgEventType.Multipath:
                return new GsgEventMultipath();

            case GsgEventType.NavBits:
                return new GsgEventNavBits();

            case GsgEventType.Delete:
                return new GsgEventDelete();

            case GsgEventType.PropEnv:
                return new GsgEventPropEnv();

            // A type with no case throws ArgumentException, and that also makes Load throw.
            default: throw new ArgumentException();
        }
    }
}

}
