/*
 * Two-way choice: no file name (zero) or a file name (one).
 */
namespace WelleVia.Editors.Scenario
{
    public enum ScenFileNameType
    {
        None = 0,
        Filename
    }
}
