/*
 * Satellite-count parameter under the key "QZSSSatellites", built with arguments -1, 4 and 0.
 */
namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamSignalsQzss : ScenParamSatellitesCount
    {
        public ScenParamSignalsQzss() : base("QZSSSatellites", -1, 4, 0)
        {
        }
    }
}
