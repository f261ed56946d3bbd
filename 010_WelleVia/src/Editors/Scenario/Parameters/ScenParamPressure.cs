/*
 * Declares the Pressure integer parameter with constructor arguments 800, 1200 and 1000.
 */
using TalriTiaAppUtilities.ObnevelLog;

namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamPressure : ScenParamInteger
    {
        #region Ctor

        public ScenParamPressure() : base("Pressure", 800, 1200, 1000) { }

        #endregion
    }
}
