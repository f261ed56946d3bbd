/*
 * Repeat modes with explicit values: Off zero, Loop one, Forever two.
 */
namespace WelleVia.Editors.Scenario
{
    public enum ScenRepeatMode
    {
        Off = 0,
        Loop = 1,
        Forever = 2
    }
}
