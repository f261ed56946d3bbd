using WelleVia.Utils.Parameters;

namespace WelleVia.Editors.Scenario.Parameters
{
	internal class ScenParamSeparator
	{
		/// <summary>
		/// The one separator for all scenario parameters: ParamAbstract.Space.
		/// </summary>
		public static readonly char Value = ParamAbstract.Space;
	}
}
