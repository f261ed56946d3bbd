/*
 * Boolean parameter using the scenario separator. The nameless constructor passes an empty name.
 */
using WelleVia.Utils.Parameters;

namespace WelleVia.Editors.Scenario.Parameters
{
	public class ScenParamBoolean: ParamBoolean
	{
		public ScenParamBoolean (string name, bool def) : base (name, ScenParamSeparator.Value, def) { }
		public ScenParamBoolean (bool def) : base (string.Empty, ScenParamSeparator.Value, def) { }
	}
}
