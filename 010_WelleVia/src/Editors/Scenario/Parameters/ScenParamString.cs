/*
 * String parameter using the scenario separator. The one-argument form has an empty name.
 */
using WelleVia.Utils.Parameters;

namespace WelleVia.Editors.Scenario.Parameters
{
	public class ScenParamString: ParamString
	{
		public ScenParamString (string name, string def) : base (name, ScenParamSeparator.Value, def) { }
		public ScenParamString (string def) : base (string.Empty, ScenParamSeparator.Value, def) { }
	}
}
