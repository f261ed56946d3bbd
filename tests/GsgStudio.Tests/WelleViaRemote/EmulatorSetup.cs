using System.IO;
using WelleVia.Remote.Device.Core;
using WelleVia.Utils.Settings;

namespace GsgStudio.Tests.WelleViaRemote
{
    /// <summary>
    /// Turns the program's emulator on or off the way the program does it: AppSettings.Emulator,
    /// then EmulatorParams.Initialize.
    /// </summary>
    internal static class EmulatorSetup
    {
        public static void Use(bool on, string fsRoot = "")
        {
            if (AppSettings.Emulator == null)
                AppSettings.Load(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            AppSettings.Emulator.IsUsed.Value = on ? 1 : 0;
            AppSettings.Emulator.FsRoot.Value = fsRoot;
            EmulatorParams.Initialize();
        }
    }
}
