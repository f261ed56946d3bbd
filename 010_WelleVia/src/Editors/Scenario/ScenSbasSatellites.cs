/*
 * Whether SBAS satellites are given as a fixed count (zero) or as a list (one).
 */
namespace WelleVia.Editors.Scenario
{
    public enum ScenSbasSatellites
    {
        FixedCount = 0,
        SatellitesList = 1
    }
}
