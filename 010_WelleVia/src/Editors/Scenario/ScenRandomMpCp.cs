/*
 * Two-state switch for the random MpCp setting: Off zero, On one.
 */
namespace WelleVia.Editors.Scenario
{
    public enum ScenRandomMpCp
    {
        Off = 0,
        On = 1
    }
}
