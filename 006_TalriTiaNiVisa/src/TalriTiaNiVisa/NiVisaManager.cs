/*
 * Wraps the one resource manager kept in NiVisaLibrary's static fields, so every instance shares
 * it. Initialize reopens it, UnInitialize closes it, and IsValid requires both a loaded library
 * and an open manager.
 */
using System;
using System.Runtime.InteropServices;

namespace TalriTiaNiVisa
{
	public partial class NiVisaManager
	{
		public NiVisaManager()
		{
		}

		public bool Initialize()
		{
			// Closing first keeps a repeated Initialize from leaving the earlier manager open; the
			// close does nothing when none is open.
			NiVisaLibrary.CloseResourceManager();
			return NiVisaLibrary.OpenResourceManager();
		}

		public void UnInitialize()
		{
			NiVisaLibrary.CloseResourceManager();
		}

		public bool IsValid()
		{
			return NiVisaLibrary.IsResourceManagerValid();
		}

		public unsafe string[] Find(string expression)
		{
			IntPtr intPtr = Marshal.StringToHGlobalAnsi(expression);
			sbyte* ptr = (sbyte*)intPtr.ToPointer();
			// The ANSI copy of the expression is freed right after this call, and the returned
			// value sizes the result array.
			int num = (int)NiVisaLibrary.FindResources(ptr, 0);
			IntPtr intPtr2 = new IntPtr(ptr);
			Marshal.FreeHGlobal(intPtr2);
			string[] array = new string[num];
			int num2 = 0;
			if (0 < num) {
				do {
					// The current name is read before advancing, so the first entry comes from
					// FindResources and later ones from FindNextResource.
					array[num2] = new string(NiVisaLibrary.GetFoundResource());
					NiVisaLibrary.FindNextResource(0);
					num2++;
				} while (num2 < num);
			}
			return array;
		}

		public static string GetErrorDescription(string path, int errorCode)
		{
			return GetErrorDescription(path, string.Format("{0}", errorCode));
		}
	}
}
