/*
 * Trajectory kinds with explicit values: Static zero, Circle one, Gpp3 two, Filename three.
 */
namespace WelleVia.Editors.Scenario
{
    public enum ScenTraj
    {
        Static = 0,
        Circle = 1,
        Gpp3 = 2,
        Filename = 3,
    }
}
