/*
 * Provides GPS LNAV message parameters as one shared instance with fixed values.
 */
namespace GsgUi.Editors.Calculator
{
	class GpsLnavMessageParams : GnssMessageParams
	{
		private GpsLnavMessageParams()
			: base(6000, 5, 25, 300, 30)
		{
		}

		public static GpsLnavMessageParams Instance = new GpsLnavMessageParams();
	}
}
