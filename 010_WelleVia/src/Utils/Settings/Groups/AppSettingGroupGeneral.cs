/*
 * General application settings: window frame position, size and state, auto-connect and
 * register-box flags, the log path, language names, last-access and recent-file strings, and the
 * Google Maps availability check method. Each parameter is created with a key, a range or default,
 * and registered through Add in the constructor.
 */
using System;
using System.Linq;
using TalriTiaAppUtilities.Application;
using TalriTiaAppUtilities.Common;
using TalriTiaAppUtilities.Translation;

namespace WelleVia.Utils.Settings.Groups
{
    public class AppSettingGroupGeneral : AppSettingGroupAbstract
    {
        public readonly ConfigParamInteger HideRegisterBox;
        /// <summary>
        /// Unlike the readonly fields, these properties can be reassigned, but an object assigned
        /// later is not the one registered by Add in the constructor.
        /// </summary>
        public  ConfigParamInteger FrameLeft { get; set; }
        public ConfigParamInteger FrameTop { get; set; }
        public ConfigParamInteger FrameWidth { get; set; }
        public ConfigParamInteger FrameHeight { get; set; }
        public ConfigParamInteger FrameState { get; set; }
        public readonly ConfigParamInteger AutoconnectToLastUnit;

        public readonly ConfigParamString LogPath;
        public readonly ConfigParamString LngFile;
        public readonly ConfigParamString UiLanguageName;
        public readonly ConfigParamString LastAccess;
        public readonly ConfigParamString RecentFiles;

        public readonly ConfigParamInteger GoogleMapsAvailabilityCheckMethod;

        public AppSettingGroupGeneral()
        {
            // Position and size accept 0..3072, defaulting to 800 by 600 at 0,0; FrameState
            // accepts 0..4.
            Add(FrameLeft = new ConfigParamInteger("GeneralFrameLeft", 0, 3072, 0));
            Add(FrameTop = new ConfigParamInteger("GeneralFrameTop", 0, 3072, 0));
            Add(FrameWidth = new ConfigParamInteger("GeneralFrameWidth", 0, 3072, 800));
            Add(FrameHeight = new ConfigParamInteger("GeneralFrameHeight", 0, 3072, 600));
            Add(FrameState = new ConfigParamInteger("GeneralFrameState", 0, 4, 0));
            Add(AutoconnectToLastUnit = new ConfigParamInteger("GeneralAutoconnectToLastUnit", 0, 1, 1));
            Add(HideRegisterBox = new ConfigParamInteger("GeneralHideRegisterBox", 0, 1, 0));

            Add(LogPath = new ConfigParamString("GeneralLogPath", AppPath.GetDirAppLogs()));
            // Both default to the default language name; AppSettings.Load falls back from
            // UiLanguageName to LngFile after stripping ".properties".
            Add(LngFile = new ConfigParamString("GeneralLangPath", TranslationEngine.DefaultLanguage.Name));
            Add(UiLanguageName = new ConfigParamString("GeneralUiLanguageName", TranslationEngine.DefaultLanguage.Name));
            Add(LastAccess = new ConfigParamString("GeneralLastAccess", string.Empty));
            Add(RecentFiles = new ConfigParamString("GeneralRecentFiles", string.Empty));
            // Enum.GetValues orders members by value, so Last gives the highest one; for example
            // members valued 0, 1 and 2 allow 0..2, with a default of 0.
            Add(GoogleMapsAvailabilityCheckMethod = new ConfigParamInteger("GoogleMapsAvailabilityCheckMethod",
                0, (int)Enum.GetValues(typeof(InternetConnectionCheckMethod)).Cast<InternetConnectionCheckMethod>().Last(), 0));
        }
    }
}
