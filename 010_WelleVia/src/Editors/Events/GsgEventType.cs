/*
 * Seven event kinds, numbered zero to six in declaration order.
 */
namespace WelleVia.Editors.Events
{
    public enum GsgEventType
    {
        AbsPower = 0,
        RelPower,
        Duplicate,
        Delete,
        Multipath,
        NavBits,
        PropEnv,
    }
}
