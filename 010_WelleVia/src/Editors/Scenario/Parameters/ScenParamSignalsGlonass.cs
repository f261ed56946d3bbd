/*
 * Satellite-count parameter under the key "GlonassSatellites", built with arguments -1, 16 and 0.
 */
namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamSignalsGlonass : ScenParamSatellitesCount
    {
        public ScenParamSignalsGlonass() : base("GlonassSatellites", -1, 16, 0)
        {
        }
    }
}
