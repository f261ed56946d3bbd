using System;
using System.Runtime.InteropServices;
using System.Text;

namespace TalriTiaNiVisa
{
	public partial class NiVisaSession
	{
		private const int ViSuccessTermChar = 0x3FFF0005;

		private const int ViSuccessMaxCnt = 0x3FFF0006;

		private const uint DefaultBufferSize = 1024u;

		/// <summary>
		/// Opens rsrc through the resource manager of NiVisaManager.Initialize; timeout (ms) is
		/// the open timeout and then the I/O timeout of the session.
		/// </summary>
		public void Open(string rsrc, AccessModes mode, int timeout)
		{
			uint session;
			int status = NiVisaLibrary.viOpen(NiVisaLibrary.GetResourceManager(), rsrc, (uint)mode, (uint)timeout, out session);
			if (status < 0) {
				throw new NiVisaOpenException(rsrc, status);
			}
			viSession = session;
			isValid = true;
			SetBufferSize(DefaultBufferSize);
			SetTimeout((uint)timeout);
		}

		public unsafe ulong GetAttribute(uint attribute)
		{
			// Attributes narrower than 64 bits fill the low bytes.
			ulong value = 0;
			int status = NiVisaLibrary.viGetAttribute(viSession, attribute, &value);
			if (status < 0) {
				throw new NiVisaGetAttributeException((int)attribute, status);
			}
			return value;
		}

		public void SetAttribute(uint attribute, ulong value)
		{
			int status = NiVisaLibrary.viSetAttribute(viSession, attribute, new UIntPtr(value));
			if (status < 0) {
				throw new NiVisaSetAttributeException((int)attribute, status);
			}
		}

		/// <summary>
		/// Sets VI_ATTR_TMO_VALUE, in ms.
		/// </summary>
		public void SetTimeout(uint timeout)
		{
			SetAttribute(1073676314u, timeout);
		}

		/// <summary>
		/// Reads size bytes, or fewer when the message ends first. A termination character does
		/// not end it: binary blocks may hold newlines.
		/// </summary>
		public unsafe byte[] ReadBytes(uint size)
		{
			SetBufferSize(size);
			uint total = 0u;
			int status;
			do {
				uint count;
				status = NiVisaLibrary.viRead(viSession, rwBuffer + total, size - total, out count);
				if (status < 0) {
					throw new NiVisaReadException(status);
				}
				total += count;
			} while (status == ViSuccessTermChar && total < size);
			byte[] data = new byte[total];
			Marshal.Copy(new IntPtr(rwBuffer), data, 0, (int)total);
			return data;
		}

		/// <summary>
		/// Reads one response, buffer by buffer, up to the end of the message or the termination
		/// character, which is kept.
		/// </summary>
		public unsafe string ReadString()
		{
			StringBuilder text = new StringBuilder();
			int status;
			do {
				uint count;
				status = NiVisaLibrary.viRead(viSession, rwBuffer, rwBufferSize, out count);
				if (status < 0) {
					throw new NiVisaReadException(status);
				}
				text.Append(new string(rwBuffer, 0, (int)count));
			} while (status == ViSuccessMaxCnt);
			return text.ToString();
		}

		/// <summary>
		/// A failed write names the text in the exception.
		/// </summary>
		public unsafe void WriteString(string text)
		{
			SetBufferSize((uint)text.Length);
			NiVisaLibrary.CopyStringToBuffer(text, rwBuffer, text.Length);
			Write((uint)text.Length, text);
		}

		public unsafe void WriteBytes(byte[] data, int length)
		{
			SetBufferSize((uint)length);
			Marshal.Copy(data, 0, new IntPtr(rwBuffer), length);
			Write((uint)length, "Write error");
		}

		private unsafe void Write(uint count, string text)
		{
			uint written;
			int status = NiVisaLibrary.viWrite(viSession, rwBuffer, count, out written);
			if (status < 0) {
				throw new NiVisaWriteException(text, status);
			}
		}
	}
}
