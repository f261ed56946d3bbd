using System.IO;

namespace Syrolio.LZW
{
	/// <summary>
	/// Reads a Unix compress (.Z) stream; the decoding is SharpZipLib's.
	/// </summary>
	public class LzwInputStream : ICSharpCode.SharpZipLib.Lzw.LzwInputStream
	{
		public LzwInputStream(Stream baseInputStream) : base(baseInputStream)
		{
		}
	}
}
