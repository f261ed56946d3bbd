using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// The VISA library half of NiVisaLibrary: the library handle, the default resource manager, the
/// current find list, and the vi* functions of visa32, bound by name from the loaded library
/// (visa32.dll on Windows; elsewhere libvisa32.so, built from stubs/NiVisa, beside the assembly).
/// </summary>
internal partial class NiVisaLibrary
{
	private const string VisaLibrary = "visa32";

	private const int FindBufferLength = 256;

	/// <summary>
	/// Library handle; null or -1 while not loaded.
	/// </summary>
	private static unsafe void* library;

	/// <summary>
	/// Set while resourceManager holds an open default resource manager.
	/// </summary>
	private static bool resourceManagerOpen;

	private static uint resourceManager;

	private static uint findList;

	private static unsafe sbyte* findDescription = (sbyte*)Marshal.AllocHGlobal(FindBufferLength).ToPointer();

	internal delegate int ViOpenDefaultRM(out uint vi);

	internal delegate int ViOpen(uint sesn, [MarshalAs(UnmanagedType.LPStr)] string name, uint mode, uint timeout, out uint vi);

	internal delegate int ViClose(uint vi);

	internal unsafe delegate int ViFindRsrc(uint sesn, sbyte* expr, out uint vi, out uint retCnt, sbyte* desc);

	internal unsafe delegate int ViFindNext(uint vi, sbyte* desc);

	internal unsafe delegate int ViRead(uint vi, sbyte* buf, uint cnt, out uint retCnt);

	internal unsafe delegate int ViWrite(uint vi, sbyte* buf, uint cnt, out uint retCnt);

	internal unsafe delegate int ViGetAttribute(uint vi, uint attrName, void* attrValue);

	/// <summary>
	/// ViAttrState is 64 bits wide in 64-bit VISA and 32 bits in 32-bit VISA.
	/// </summary>
	internal delegate int ViSetAttribute(uint vi, uint attrName, UIntPtr attrValue);

	internal static ViOpenDefaultRM viOpenDefaultRM;

	internal static ViOpen viOpen;

	internal static ViClose viClose;

	internal static ViFindRsrc viFindRsrc;

	internal static ViFindNext viFindNext;

	internal static ViRead viRead;

	internal static ViWrite viWrite;

	internal static ViGetAttribute viGetAttribute;

	internal static ViSetAttribute viSetAttribute;

	[DllImport("kernel32", EntryPoint = "LoadLibraryW", CharSet = CharSet.Unicode)]
	private static extern unsafe void* LoadLibrary(string fileName);

	[DllImport("kernel32", CharSet = CharSet.Ansi, BestFitMapping = false)]
	private static extern unsafe void* GetProcAddress(void* module, string procName);

	[DllImport("libdl.so.2")]
	private static extern unsafe void* dlopen(string fileName, int flags);

	[DllImport("libdl.so.2")]
	private static extern unsafe void* dlsym(void* handle, string symbol);

	/// <summary>
	/// Loads the VISA library once and opens the default resource manager; false when either
	/// fails.
	/// </summary>
	internal unsafe static bool OpenResourceManager()
	{
		if (!IsLibraryLoaded()) {
			library = LoadVisaLibrary();
			if (!IsLibraryLoaded()) {
				return false;
			}
			viOpenDefaultRM = Bind<ViOpenDefaultRM>("viOpenDefaultRM");
			viOpen = Bind<ViOpen>("viOpen");
			viClose = Bind<ViClose>("viClose");
			viFindRsrc = Bind<ViFindRsrc>("viFindRsrc");
			viFindNext = Bind<ViFindNext>("viFindNext");
			viRead = Bind<ViRead>("viRead");
			viWrite = Bind<ViWrite>("viWrite");
			viGetAttribute = Bind<ViGetAttribute>("viGetAttribute");
			viSetAttribute = Bind<ViSetAttribute>("viSetAttribute");
		}
		uint rm;
		resourceManagerOpen = viOpenDefaultRM(out rm) >= 0;
		resourceManager = resourceManagerOpen ? rm : 0u;
		return resourceManagerOpen;
	}

	/// <summary>
	/// Closes a VISA object; the second value is not used.
	/// </summary>
	internal static int CloseObject(uint vi, uint p1)
	{
		return viClose(vi);
	}

	/// <summary>
	/// Looks up resources matching the VISA expression; returns their count and keeps the list,
	/// whose first match GetFoundResource() then holds. The second value is not used.
	/// </summary>
	internal unsafe static uint FindResources(sbyte* expression, int p1)
	{
		if (findList != 0u) {
			viClose(findList);
			findList = 0u;
		}
		uint count;
		if (viFindRsrc(resourceManager, expression, out findList, out count, findDescription) < 0) {
			findList = 0u;
			return 0u;
		}
		return count;
	}

	/// <summary>
	/// The current match of the find list.
	/// </summary>
	internal unsafe static sbyte* GetFoundResource()
	{
		return findDescription;
	}

	/// <summary>
	/// Moves GetFoundResource() to the next match; the value is not used.
	/// </summary>
	internal unsafe static int FindNextResource(int p0)
	{
		return viFindNext(findList, findDescription);
	}

	private static bool IsWindows()
	{
		return Environment.OSVersion.Platform == PlatformID.Win32NT;
	}

	/// <summary>
	/// On Windows the system's visa32.dll; elsewhere libvisa32.so from the assembly's folder
	/// (before any shadow copy), else from the library path. Null when it can't be loaded.
	/// </summary>
	private unsafe static void* LoadVisaLibrary()
	{
		if (IsWindows()) {
			return LoadLibrary(VisaLibrary + ".dll");
		}
		string folder = Path.GetDirectoryName(new Uri(typeof(NiVisaLibrary).Assembly.CodeBase).LocalPath);
		string path = Path.Combine(folder, "lib" + VisaLibrary + ".so");
		// RTLD_NOW
		return dlopen(File.Exists(path) ? path : "lib" + VisaLibrary + ".so", 2);
	}

	/// <summary>
	/// The named function of the loaded library as a delegate of type T.
	/// </summary>
	private unsafe static T Bind<T>(string name)
	{
		void* function = IsWindows() ? GetProcAddress(library, name) : dlsym(library, name);
		if (function == null) {
			throw new EntryPointNotFoundException(name);
		}
		return Marshal.GetDelegateForFunctionPointer<T>(new IntPtr(function));
	}
}
