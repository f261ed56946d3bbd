/*
 * Satellite-count parameter under the key "IRNSSSatellites", built with arguments -1, 7 and 0.
 */
namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamSignalsIrnss : ScenParamSatellitesCount
    {
        public ScenParamSignalsIrnss() : base("IRNSSSatellites", -1, 7, 0)
        {
        }
    }
}
