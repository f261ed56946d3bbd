/*
 * Antenna model choices, each pinned to an explicit value from zero to five.
 */
namespace WelleVia.Editors.Scenario
{
    public enum ScenAntennaModel
    {
        ZeroModel = 0,
        Helix = 1,
        Patch = 2,
        Cardioid = 3,
        GPS703GGG = 4,
        Filename = 5,
    }
}
