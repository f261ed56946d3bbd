/*
 * Holds two process-wide emulator settings in static properties; Initialize copies them from
 * AppSettings and treats any IsUsed value above zero as enabled, and until it runs they hold false
 * and null.
 */
using WelleVia.Utils.Settings;

namespace WelleVia.Remote.Device.Core
{
    /// <summary>
    /// Emulator initialization parameters.
    /// </summary>
    public class EmulatorParams
    {
        public static bool IsUsed
        {
            get;
            set;
        }

        public static string DevFsRoot
        {
            get;
            set;
        }

        public static void Initialize()
        {
            IsUsed = AppSettings.Emulator.IsUsed.Value > 0;
            DevFsRoot = AppSettings.Emulator.FsRoot.Value;
        }
    }
}
