/*
 * Satellite-count integer that writes nothing for 0 and otherwise uses the base format.
 */
using WelleVia.Utils.Parameters;

namespace WelleVia.Editors.Scenario.Parameters
{
	public class ScenParamSatellitesCount : ScenParamInteger
	{
		public ScenParamSatellitesCount (string parameterName, int min, int max, int def) : base (parameterName, min, max, def) {}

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
