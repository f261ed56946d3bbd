/*
 * Declares the GpsSatellites satellite-count parameter, passing -1, 16 and 0 to its base.
 */
using TalriTiaAppUtilities.ObnevelLog;

namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamSignalsGps : ScenParamSatellitesCount
    {
        #region Ctor
        public ScenParamSignalsGps() : base("GpsSatellites", -1, 16, 0) { }
        #endregion
    }
}
