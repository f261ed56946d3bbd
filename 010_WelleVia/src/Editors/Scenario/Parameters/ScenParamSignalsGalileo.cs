/*
 * Satellite-count parameter under the key "GalileoSatellites", built with arguments -1, 16 and 0.
 */
namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamSignalsGalileo : ScenParamSatellitesCount
    {
        public ScenParamSignalsGalileo() : base("GalileoSatellites", -1, 16, 0)
        {
        }
    }
}
