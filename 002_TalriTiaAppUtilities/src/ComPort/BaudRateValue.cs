/*
 * Standard serial baud rates from 1200 to 921600; each member's integer value equals its rate, so
 * a cast gives the number.
 */
namespace TalriTiaAppUtilities.ComPort {
	public enum BaudRateValue {
		_1200 = 1200,
		_1800 = 1800,
		_2400 = 2400,
		_4800 = 4800,
		_7200 = 7200,
		_9600 = 9600,
		_14400 = 14400,
		_19200 = 19200,
		_38400 = 38400,
		_57600 = 57600,
		_115200 = 115200,
		_128000 = 128000,
		_153600 = 153600,
		_230400 = 230400,
		_256000 = 256000,
		_460800 = 460800,
		_921600 = 921600
    }
}
