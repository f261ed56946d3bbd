/*
 * StudioViewTranslation supplies this project's translated UI strings through the static members
 * of its TranslationModule base. The static constructor registers the module under the name
 * "StudioViewTranslation". The runtime runs it before the first static member is used, so every
 * lookup here sees a registered module. Translate and HasTranslation pass a tag to the base
 * DoTranslate and DoHasTranslation. Each wrapper below calls Translate with a literal tag that
 * matches its own method name. This gives callers named accessors instead of raw tag strings.
 */
using TalriTiaAppUtilities.Translation;

namespace GsgStudioView.Translation
{
    /// <summary>
    /// Part of this project that is responsible for the translation functionality.
    /// </summary>
    /// <seealso cref="TalriTiaAppUtilities.Translation.TranslationModule&lt;GsgStudioView.Translation.StudioViewTranslation&gt;" />
    public class StudioViewTranslation : TranslationModule<StudioViewTranslation>
    {
        // static constructor
        static StudioViewTranslation()
        {
            // initialize a module
            DoInitialize("StudioViewTranslation");
        }

        #region static public members

        /// <summary>
        /// Returns a translated string for the particular tag.
        /// </summary>
        /// <param name="tag">A tag name to access the appropriate translation string.</param>
        public static string Translate(string tag)
        {
            // Returns whatever the base lookup returns for the tag. Callers that need to know
            // whether a tag exists should use HasTranslation, because this method gives no such
            // signal of its own.
            return DoTranslate(tag);
        }


        /// <summary>
        /// Determines whether contains the translation provided tag.
        /// </summary>
        /// <param name="tag">A tag name to access the appropriate translation string.</param>
        /// <returns>
        ///   <c>true</c> if contains particular tag; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasTranslation(string tag)
        {
            // This is only a lookup and does not translate anything, so it can check for a tag
            // before Translate is called.
            return DoHasTranslation(tag);
        }

        #endregion

        #region tag wrappers

        /// <summary>
        /// Category titles for grouping settings. The tag string, not the method name, is what the
        /// lookup uses. Renaming a method is harmless, but editing its string needs a matching tag
        /// in the translation data.
        /// </summary>
        public static string CategoryGeneral()
        {
            return Translate("CategoryGeneral");
        }
        public static string CategoryTrajectory()
        {
            return Translate("CategoryTrajectory");
        }
        /// <summary>
        /// The NMEA option label and description, followed by its three choices: save both RMC and
        /// GGA, GGA only, or RMC only.
        /// </summary>
        public static string NmeaOption()
        {
            return Translate("NmeaOption");
        }
        public static string NmeaOptionDescr()
        {
            return Translate("NmeaOptionDescr");
        }
        public static string NmeaOptionSaveBothRmcGga()
        {
            return Translate("NmeaOptionSaveBothRmcGga");
        }
        public static string NmeaOptionSaveGgaOnly()
        {
            return Translate("NmeaOptionSaveGgaOnly");
        }
        public static string NmeaOptionSaveRmcOnly()
        {
            return Translate("NmeaOptionSaveRmcOnly");
        }
        /// <summary>
        /// The label and description pairs that follow use the tag plus a "Descr" suffix for the
        /// longer help text.
        /// </summary>
        public static string SettingsAutoconnectToLastUnit()
        {
            return Translate("SettingsAutoconnectToLastUnit");
        }
        public static string SettingsAutoconnectToLastUnitDescr()
        {
            return Translate("SettingsAutoconnectToLastUnitDescr");
        }
        /// <summary>
        /// The emulator section title, then its file-system and use settings, each given as a label
        /// and description pair.
        /// </summary>
        public static string SettingsEmulator()
        {
            return Translate("SettingsEmulator");
        }
        public static string SettingsEmulatorFsys()
        {
            return Translate("SettingsEmulatorFsys");
        }
        public static string SettingsEmulatorFsysDescr()
        {
            return Translate("SettingsEmulatorFsysDescr");
        }
        public static string SettingsEmulatorUse()
        {
            return Translate("SettingsEmulatorUse");
        }
        public static string SettingsEmulatorUseDescr()
        {
            return Translate("SettingsEmulatorUseDescr");
        }
        /// <summary>
        /// The label for choosing how Google Maps availability is checked, followed by its five
        /// choices: always off, always on, DNS, HTTP or ping.
        /// </summary>
        public static string SettingsGoogleMapsAvailabilityCheckMethod()
        {
            return Translate("SettingsGoogleMapsAvailabilityCheckMethod");
        }
        public static string SettingsGoogleMapsAvailabilityCheckMethodAlwaysOff()
        {
            return Translate("SettingsGoogleMapsAvailabilityCheckMethodAlwaysOff");
        }
        public static string SettingsGoogleMapsAvailabilityCheckMethodAlwaysOn()
        {
            return Translate("SettingsGoogleMapsAvailabilityCheckMethodAlwaysOn");
        }
        public static string SettingsGoogleMapsAvailabilityCheckMethodDns()
        {
            return Translate("SettingsGoogleMapsAvailabilityCheckMethodDns");
        }
        public static string SettingsGoogleMapsAvailabilityCheckMethodHttp()
        {
            return Translate("SettingsGoogleMapsAvailabilityCheckMethodHttp");
        }
        public static string SettingsGoogleMapsAvailabilityCheckMethodPing()
        {
            return Translate("SettingsGoogleMapsAvailabilityCheckMethodPing");
        }
        /// <summary>
        /// Label and description for the log folder, which matches the LogPath setting that the
        /// application uses for app.log.
        /// </summary>
        public static string SettingsLogsPath()
        {
            return Translate("SettingsLogsPath");
        }
        public static string SettingsLogsPathDescr()
        {
            return Translate("SettingsLogsPathDescr");
        }
        /// <summary>
        /// Label and description for a maximum number of epochs.
        /// </summary>
        public static string SettingsMaxEpochs()
        {
            return Translate("SettingsMaxEpochs");
        }
        public static string SettingsMaxEpochsDescr()
        {
            return Translate("SettingsMaxEpochsDescr");
        }
        /// <summary>
        /// Label and description for the scenario repository path, the folder whose absence
        /// triggers the default-folder reset at startup.
        /// </summary>
        public static string SettingsRepoPath()
        {
            return Translate("SettingsRepoPath");
        }
        public static string SettingsRepoPathDescr()
        {
            return Translate("SettingsRepoPathDescr");
        }
        /// <summary>
        /// Label and description for whether scenarios use SketchUp models.
        /// </summary>
        public static string SettingsScenarioUseSketchupModels()
        {
            return Translate("SettingsScenarioUseSketchupModels");
        }
        public static string SettingsScenarioUseSketchupModelsDescr()
        {
            return Translate("SettingsScenarioUseSketchupModelsDescr");
        }
        /// <summary>
        /// Label and description for a time-out setting.
        /// </summary>
        public static string SettingsTimeOut()
        {
            return Translate("SettingsTimeOut");
        }
        public static string SettingsTimeOutDescr()
        {
            return Translate("SettingsTimeOutDescr");
        }
        /// <summary>
        /// Window titles for the application settings dialog and the RINEX editor.
        /// </summary>
        public static string TitleAppSettings()
        {
            return Translate("TitleAppSettings");
        }
        public static string TitleRinexEditor()
        {
            return Translate("TitleRinexEditor");
        }

        #endregion
    }
}
