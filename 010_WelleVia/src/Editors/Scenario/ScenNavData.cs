/*
 * Choices for nav data with explicit values: Default zero, Download one, Filename two.
 */
namespace WelleVia.Editors.Scenario
{
    public enum ScenNavData
    {
        Default = 0,
        Download = 1,
        Filename = 2,
    }
}
