/*
 * Circle direction as a sign, -1 or +1; a default-initialised value is zero and matches neither
 * member.
 */
namespace WelleVia.Editors.Scenario
{
    public enum ScenTrajCircDir
    {
        AntiClockwise = -1,
        Clockwise = 1
    }
}
