/*
 * Data bits per serial frame, 4 to 8; each member's value equals its bit count.
 */
namespace TalriTiaAppUtilities.ComPort {
	public enum DataBitsNumber {
		_4 = 4,
		_5 = 5,
		_6 = 6,
		_7 = 7,
		_8 = 8
	}
}
