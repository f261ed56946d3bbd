/*
 * Declares an integer scenario parameter named Temperature, passing -99, 99 and 20 to its base.
 */
namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamTemperature: ScenParamInteger
    {
        public ScenParamTemperature(): base("Temperature", -99, 99, 20)
        {
        }
    }
}
