/*
 * Integer parameter "GnssPowerOffsetMode" limited to the enum values 0 to 1, with Default as the
 * default.
 */
namespace WelleVia.Editors.Scenario.Parameters
{
	public class ScenParamGnssSignalPowerOffsetsMode : ScenParamInteger
	{
		public enum Mode
		{
			Default,
			DisableOffsets,

			/// <summary>
			/// Sets the upper bound, so adding a value means moving Last to it.
			/// </summary>
			Last = DisableOffsets
		}

		public ScenParamGnssSignalPowerOffsetsMode () : base ("GnssPowerOffsetMode", (int)Mode.Default, (int)Mode.Last, (int)Mode.Default)
		{

		}
	}
}
