/*
 * Double parameter using the scenario separator. Constructors without a name pass an empty string,
 * and those without a default use min. Only the five-argument form passes a divide, which scales
 * between text and stored values.
 */
using WelleVia.Utils.Parameters;

namespace WelleVia.Editors.Scenario.Parameters
{
	public class ScenParamDouble : ParamDouble
	{
		public ScenParamDouble(string name, double min, double max, double def, int divide) : base(name, ScenParamSeparator.Value, min, max, def, divide)
		{ }
        
		public ScenParamDouble(string name, double min, double max, double def) : base(name, ScenParamSeparator.Value, min, max, def)
		{ }
        
		public ScenParamDouble(string name, double min, double max) : base(name, ScenParamSeparator.Value, min, max, min)
		{ }
        
		public ScenParamDouble(double min, double max, double def) : base(string.Empty, ScenParamSeparator.Value, min, max, def)
		{ }
        
		public ScenParamDouble(double min, double max) : base(string.Empty, ScenParamSeparator.Value, min, max, min)
		{ }
	}
}
