/*
 * Contract for driving two progress indicators, top and bottom; only the top one takes a hide
 * flag.
 */
namespace TalriTiaAppUtilities.Common {
	public interface InterfaceProgressTask {
		void InitTopProgress(int min, int max, bool hide);
		void InitBottomProgress(int min, int max);
		void SetTopProgressValue(int value);
		void SetBottomProgressValue(int value);
	}
}
