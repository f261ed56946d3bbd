/*
 * Keeps the application's settings in static groups that all read from and write to one shared
 * list of config lines. Load must run first: it creates the groups, replaces the line cache with
 * the file's lines when the file can be read, lets each group parse the cache, and then settles
 * the UI language. Until then every group property is null. Save has each group serialize into the
 * cache and writes the whole cache to the given path. LoadSettingGroup and SaveSettingGroup move
 * one group to or from the cache without touching any file.
 */
using System.Collections.Generic;
using TalriTiaAppUtilities.ObnevelLog;
using TalriTiaAppUtilities.Translation;
using WelleVia.Utils.FileHelpers;
using WelleVia.Utils.Settings.Groups;

namespace WelleVia.Utils.Settings
{
    public class AppSettings
    {
        /// <summary>
        /// Numbering starts at one, so AppBrand's unset value zero, before Initialize runs, is
        /// neither brand.
        /// </summary>
        public enum Brand
        {
            Galmerex = 1,
            Pendulum = 2,
        }

        public static AppSettingGroupTrajectory Trajectory { get; private set; }
        public static AppSettingGroupScenario Scenario { get; private set; }
        public static AppSettingGroupEmulator Emulator { get; private set; }
        public static AppSettingGroupGeneral General { get; private set; }
        public static AppSettingGroupRemote Remote { get; private set; }
        public static AppSettingGroupEvents Events { get; private set; }
        public static AppSettingGroupScenarioGenerator ScenarioGenerator { get; private set; }
        public static AppSettingGroupDataRecorder DataRecorder { get; private set; }
        public static AppSettingGroupConsole Console { get; private set; }
        public static AppSettingsGroupReceivers Receivers { get; private set; }

        public static Brand AppBrand { get; private set; }

        public static bool IsGalmerex => AppBrand == Brand.Galmerex;
        public static bool IsPendulum => AppBrand == Brand.Pendulum;
        /// <summary>
        /// Anything other than Pendulum, including the unset zero before Load, yields "Galmerex".
        /// </summary>
        public static string BrandName => IsPendulum ? "Pendulum" : "Galmerex";

        /// <summary>
        /// Every group in creation order; Load and Save walk it, and while it is empty Initialize
        /// has not yet run.
        /// </summary>
        private static readonly List<AppSettingGroupAbstract> Groups = new List<AppSettingGroupAbstract>();
        /// <summary>
        /// Raw config lines shared by all groups; it holds the lines of the last file that read
        /// successfully and is what Save writes out.
        /// </summary>
        private static readonly List<string> lines = new List<string>();

        /// <summary>
        /// This runs only once, because Load calls it only while Groups is still empty. The brand
        /// is always Galmerex here.
        /// </summary>
        private static void Initialize()
        {
            // Each group is assigned to its property and registered in one step, so Load and Save
            // visit groups in this order.
            Groups.Add(Trajectory = new AppSettingGroupTrajectory());
            Groups.Add(Scenario = new AppSettingGroupScenario());
            Groups.Add(Emulator = new AppSettingGroupEmulator());
            Groups.Add(General = new AppSettingGroupGeneral());
            Groups.Add(Remote = new AppSettingGroupRemote());
            Groups.Add(Events = new AppSettingGroupEvents());
            Groups.Add(ScenarioGenerator = new AppSettingGroupScenarioGenerator());
            Groups.Add(DataRecorder = new AppSettingGroupDataRecorder());
            Groups.Add(Console = new AppSettingGroupConsole());
            Groups.Add(Receivers = new AppSettingsGroupReceivers());

            AppBrand = Brand.Galmerex;
        }

        public static void Load(string path)
        {
            if (Groups.Count == 0)
                Initialize();

            // A null result keeps the previous cache, so the groups parse the earlier lines, which
            // are empty on a first load.
            var configLines = FilesSimple.ReadLines(path);

            if (configLines != null)
            {
                // Clearing first makes a repeated Load replace the cache rather than append to it.
                lines.Clear();
                lines.AddRange(configLines);
            }

            // Groups parse only after the cache is refreshed, so they see the new file's lines.
            foreach (var gr in Groups)
                gr.UnSerialize(lines);

            // language settings handling
            var languageName = General.UiLanguageName.Value;

            // TryApplyLanguage writes either the matched name or the default language name back
            // into UiLanguageName.
            if (!TryApplyLanguage(languageName))
            {
                // Only when the stored name fails and LngFile is non-empty is the file setting
                // tried; for example "xx.properties " becomes "xx" once the extension is removed
                // and the text trimmed.
                if (General.LngFile.Value != string.Empty)
                {
                    languageName = General.LngFile.Value.Replace(".properties", "").Trim();
                    // The result is ignored; if this also fails, the default language name is
                    // stored again.
                    TryApplyLanguage(languageName);
                }
            }
        }

        /// <summary>
        /// Any exception from the lookup or the assignment counts as failure. Success stores the
        /// matched language's own Name; failure stores the translation engine's default name, so
        /// UiLanguageName is overwritten in both cases.
        /// </summary>
        private static bool TryApplyLanguage(string languageName)
        {
            try
            {
                var lng = SupportedLanguages.GetLanguageByName(languageName);
                General.UiLanguageName.Value = lng.Name;
                return true;
            }
            catch
            {
                // fallback for unknown, or unsupported language names
                General.UiLanguageName.Value = TranslationEngine.DefaultLanguage.Name;
                return false;
            }
        }

        /// <summary>
        /// Before Load, Groups is empty and only the cache is written; the return value is whatever
        /// FilesSimple.WriteLines reports.
        /// </summary>
        public static bool Save(string path)
        {
            foreach (var gr in Groups)
                gr.Serialize(lines);

            return FilesSimple.WriteLines(path, lines);
        }

        /// <summary>
        /// Reads from the cached lines, not from disk, so the group sees the values from the last
        /// Load or the last serialize into the cache.
        /// </summary>
        public static void LoadSettingGroup(AppSettingGroupAbstract settingsGroup)
        {
            settingsGroup.UnSerialize(lines);
        }

        /// <summary>
        /// Updates the cache only; nothing reaches disk until Save.
        /// </summary>
        public static void SaveSettingGroup(AppSettingGroupAbstract settingsGroup)
        {
            settingsGroup.Serialize(lines);
        }
    }
}
