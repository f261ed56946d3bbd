/*
 * Satellite PRN parameter built with the scenario separator.
 */
using TalriTiaAppUtilities.Converters;
using WelleVia.Utils.Parameters;

namespace WelleVia.Editors.Scenario.Parameters
{
	public class ScenParamSatPrn : ParamSatPrn
	{
		public ScenParamSatPrn (string name) : base (name, ScenParamSeparator.Value) {}
	}
}
