/*
 * Declares the DeltaLSF integer parameter with arguments -1, 1 and 0.
 */
namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamLeapSeconds : ScenParamInteger
    {
        #region Ctor

        public ScenParamLeapSeconds() : base("DeltaLSF", -1, 1, 0) { }       

        #endregion
    }
}
