/*
 * Iono model setting with three values: Off zero, On one, Files two.
 */
namespace WelleVia.Editors.Scenario
{
    public enum ScenIonoModel 
    {
        Off = 0,
        On,
        Files,
    }
}
