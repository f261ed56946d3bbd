/*
 * Holds one session handle and an unmanaged read/write buffer, and isValid marks whether the
 * handle still needs closing. Close frees both and resets every field, so calling it twice is
 * harmless.
 */
using TalriTiaNiVisa;

namespace TalriTiaNiVisa
{
	public partial class NiVisaSession
	{
		public enum AccessModes
		{
			NoLock = 0,
			ExclusiveLock = 1,
			SharedLock = 2
		}

		private uint rwBufferSize;

		private uint viSession;

		private bool isValid;

		private unsafe sbyte* rwBuffer;

		public unsafe NiVisaSession()
		{
			rwBuffer = null;
			viSession = 0u;
			isValid = false;
		}

		public bool IsValid()
		{
			return isValid;
		}

		public unsafe void Close()
		{
			if (isValid) {
				NiVisaLibrary.CloseObject(viSession, 0u);
			}
			sbyte* ptr = rwBuffer;
			if (ptr != null) {
				sbyte* ptr2 = null;
				NiVisaLibrary.delete(ptr);
				rwBuffer = ptr2;
			}
			rwBufferSize = 0u;
			isValid = false;
			viSession = 0u;
		}

		public uint GetTimeout()
		{
			return (uint)GetAttribute(1073676314u);
		}

		public byte[] ReadBytes()
		{
			return ReadBytes(rwBufferSize);
		}

		public unsafe void SetBufferSize(uint size)
		{
			// Equal or smaller sizes keep the current buffer; a larger size replaces it with one
			// spare byte, e.g. 256 allocates 257.
			if (size > rwBufferSize) {
				sbyte* ptr = rwBuffer;
				if (ptr != null) {
					NiVisaLibrary.delete(ptr);
				}
				rwBufferSize = size;
				rwBuffer = (sbyte*)NiVisaLibrary.@new(size + 1);
			}
		}

		public uint GetBufferSize()
		{
			return rwBufferSize;
		}
	}
}
