namespace Syrolio.LZW
{
	/// <summary>
	/// This class contains constants used for LZW
	/// </summary>
	public sealed class LzwConstants
	{

		/// <summary>
		/// Magic number found at start of LZW header: 0x1f && 0x9d
		/// </summary>
		public const int MAGIC = 0x1f9d;

		/// <summary>
		/// Maximum number of bits per code word
		/// </summary>
		public const int MAX_BITS = 16;

		/// <summary>
		/// Masks a 5-bit value from the least significant bits
		/// </summary>
		public const int BIT_MASK = 0x1f;

		/// <summary>
		/// 1 << 5: The “extended header” bit. Signals the presence or
		/// absence of extended header fields, following the initial three
		/// bytes, before the compressed byte stream.
		/// </summary>
		public const int EXTENDED_MASK = 0x20;

		/// <summary>
		/// 0x60: This masks all the "reserved" bits - those get very
		/// non-zero values in extended headers.
		/// </summary>
		public const int RESERVED_MASK = 0x60;

		/// <summary>
		/// Block compression: if table is full and compression rate is 
		/// dropping flush tables. 0x80 == 128 == 1 << 7 -> 7th bit
		/// </summary>
		public const int BLOCK_MODE_MASK = 0x80;

		/// <summary>
		/// Length of LZW header: 2 byte Magic + 1 byte flags = 3 bytes
		/// </summary>
		public const int HDR_SIZE = 3;

		/// <summary>
		/// Initial number of bits per code
		/// </summary>
		public const int INIT_BITS = 9;


		/// <summary>
		/// Private constructor to prevent instantiation.
		/// </summary>
		private LzwConstants()
		{
		}
	}
}
