/*
 * Emulator settings: an integer on/off flag that defaults to off, and a file system root path
 * whose default sits under the user documents folder.
 */
using System.IO;
using TalriTiaAppUtilities.Application;

namespace WelleVia.Utils.Settings.Groups
{
    public class AppSettingGroupEmulator : AppSettingGroupAbstract
    {
        public readonly ConfigParamInteger IsUsed;
        public readonly ConfigParamString FsRoot;

        #region Helpers

        /// <summary>
        /// Plain string concatenation; the result ends in a separator, for example
        /// &lt;docs&gt;Emulator/FsRoot/ where the separator is '/'.
        /// </summary>
        private static string GetDirAppEmu() => AppPath.GetDirAppUserDocs() + "Emulator" + Path.DirectorySeparatorChar;
        public static string GetDirAppEmuFsRoot() => GetDirAppEmu() + "FsRoot" + Path.DirectorySeparatorChar;

        #endregion

        public AppSettingGroupEmulator()
        {
            Add(IsUsed = new ConfigParamInteger("EmulatorIsUsed", 0, 1, 0));
            Add(FsRoot = new ConfigParamString("EmulatorFsRoot", GetDirAppEmuFsRoot()));
        }
    }
}
