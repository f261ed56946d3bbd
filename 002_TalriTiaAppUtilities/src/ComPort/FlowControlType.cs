namespace TalriTiaAppUtilities.ComPort {
	/// <summary>
	/// Values 1 and 2 are separate bits, and 3 combines them.
	/// </summary>
	public enum FlowControlType {
		None = 0,					// No software or hardware flow control
		Hardware = 1,				// RTS/CTS hardware flow control
		Software = 2,				// XON/XOFF software control
		HardwareAndSoftware = 3		// Full duplex software and hardware flow control
	}
}
