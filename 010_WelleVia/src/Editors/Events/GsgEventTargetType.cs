/*
 * Kinds of event target, with Unknown as the zero default.
 */
namespace WelleVia.Editors.Events
{
    public enum GsgEventTargetType
    {
        Unknown = 0,
        SatelliteId,
        Channel,
        Scenario,
        SatelliteSystem
    }
}
