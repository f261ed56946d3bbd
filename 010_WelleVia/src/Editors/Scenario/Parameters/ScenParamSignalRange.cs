/*
 * 0/1 integer flag with a bool default, written as empty text when 0.
 */
using WelleVia.Utils.Parameters;

namespace WelleVia.Editors.Scenario.Parameters
{
	public class ScenParamSignalRange : ScenParamInteger
	{

		public ScenParamSignalRange (string name, bool defaultValue=false) : base (name, 0, 1, defaultValue ? 1 : 0) { }

		public override string ValueToString()
		{
			if (this.Value == 0)
			{
				return string.Empty;
			}

			return base.ValueToString();
		}
	}
}
