/*
 * Scenario parameter under the key "RandomMpCP" that stores an on/off switch as "1" or "0".
 * Parsing treats only the exact string "0" as off and any other text as on.
 */
namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamRandomMpCp : ScenParam
    {
        public ScenRandomMpCp Value = ScenRandomMpCp.Off;

        public ScenParamRandomMpCp()
            : base("RandomMpCP")
        {
        }

        public override bool StringToValue(string strValue)
        {
            Value = strValue.Equals("0") ? ScenRandomMpCp.Off : ScenRandomMpCp.On;
            return true;
        }

        public override string ValueToString()
        {
            return Value == ScenRandomMpCp.On ? "1" : "0";
        }
    }
}
