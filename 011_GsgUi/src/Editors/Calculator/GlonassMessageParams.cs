/*
 * Provides GLONASS message parameters as one shared fixed instance; its bit mapping counts
 * backwards from the subframe end, minus 15 padding bits.
 */
namespace GsgUi.Editors.Calculator
{
	class GlonassMessageParams : GnssMessageParams
	{
		private GlonassMessageParams()
			: base(2000, 15, 5, 100, 100)
		{
		}

		protected override int NaturalBitIndexZbToIcdBitIndex(int naturalBitIndexZb)
		{
			return BitsInSubframe - timeMarkBitsPadding - naturalBitIndexZb;
		}

		public static GlonassMessageParams Instance = new GlonassMessageParams();

		const int timeMarkBitsPadding = 15;
	}
}
