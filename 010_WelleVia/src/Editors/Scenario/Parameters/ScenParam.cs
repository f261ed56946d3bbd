/*
 * Base for named scenario parameters, always built with the scenario separator.
 */
using WelleVia.Utils.Parameters;

namespace WelleVia.Editors.Scenario.Parameters
{
	public abstract class ScenParam : ParamAbstract
	{
		public ScenParam (string name) : base (name, ScenParamSeparator.Value) { }
	}
}
