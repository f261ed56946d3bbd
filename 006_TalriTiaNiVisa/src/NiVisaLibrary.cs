using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class NiVisaLibrary
{
	/// <summary>
	/// Allocates p0 bytes of unmanaged memory (the session's read/write buffer).
	/// </summary>
	internal static unsafe void* @new(uint p0)
	{
		return Marshal.AllocHGlobal((int)p0).ToPointer();
	}

	internal static unsafe void delete(void* p0)
	{
		Marshal.FreeHGlobal(new System.IntPtr(p0));
	}

	/// <summary>
	/// Closes the resource manager held in resourceManager only while resourceManagerOpen is set,
	/// then clears both so a second call does nothing.
	/// </summary>
	internal static void CloseResourceManager()
	{
		if (resourceManagerOpen) {
			CloseObject(resourceManager, 0u);
		}
		resourceManagerOpen = false;
		resourceManager = 0u;
	}

	internal static bool IsResourceManagerValid()
	{
		return IsLibraryLoaded() && resourceManagerOpen;
	}

	internal static uint GetResourceManager()
	{
		return resourceManager;
	}

	/// <summary>
	/// Builds text like "Read error, ErrCode: 0xBFFF0015, ErrDesc: ..." and falls back to "n/a"
	/// when no description is known.
	/// </summary>
	internal static string FormatStatusMessage(string message, int error)
	{
		string text = TalriTiaNiVisa.NiVisaException.GetKnownErrorCodeDescription(error);
		return string.Format("{0}, ErrCode: 0x{1:X}, ErrDesc: {2}", message, error, string.IsNullOrEmpty(text) ? "n/a" : text);
	}

	internal static string FormatAttributeMessage(int attr, int viStatus)
	{
		return string.Format("Attr: 0x{0:X}, Err:0x{1:X}", attr, viStatus);
	}

	/// <summary>
	/// Copies at most bufferSize characters and then writes a terminator at bufferOut[num], so the
	/// buffer must hold bufferSize + 1 bytes. Each char is narrowed to one signed byte.
	/// </summary>
	internal unsafe static void CopyStringToBuffer(string str, sbyte* bufferOut, int bufferSize)
	{
		int num = 0;
		if (0 < str.Length) {
			while (num < bufferSize) {
				bufferOut[num] = (sbyte)str[num];
				if (++num >= str.Length) {
					break;
				}
			}
		}
		bufferOut[num] = 0;
	}

	/// <summary>
	/// Both null and -1 count as not loaded.
	/// </summary>
	internal unsafe static bool IsLibraryLoaded()
	{
		return library != null && library != (void*)(-1);
	}
}
