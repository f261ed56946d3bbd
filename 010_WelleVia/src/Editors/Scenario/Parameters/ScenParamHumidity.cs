/*
 * Declares the Humidity integer parameter with arguments 1, 100 and 50.
 */
namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamHumidity : ScenParamInteger
    {
        #region Ctor

        public ScenParamHumidity() : base("Humidity", 1, 100, 50) { }

        #endregion
    }
}
