/*
 * Gives the rest of the program named accessors for common interface strings such as captions,
 * menu items, statuses and units. Every accessor passes a fixed tag to Translate, which forwards
 * to DoTranslate inherited from TranslationModule<CommonTranslation>. HasTranslation likewise
 * forwards to DoHasTranslation. The static constructor calls DoInitialize with the name
 * "CommonTranslation", and the runtime runs it once, before the first call to any static method
 * declared on this class.
 */
namespace TalriTiaAppUtilities.Translation
{
    /// <summary>
    /// Passes itself as the type argument of TranslationModule, so any static fields of that
    /// generic base exist separately for this closed type and do not mix with those of another
    /// TranslationModule&lt;T&gt;.
    /// </summary>
    public class CommonTranslation : TranslationModule<CommonTranslation>
    {
        /// <summary>
        /// Because Translate and HasTranslation are declared on this class, calling either one
        /// triggers this constructor first; code that reaches the base type's static members
        /// without touching CommonTranslation does not run it.
        /// </summary>
        static CommonTranslation()
        {
            DoInitialize("CommonTranslation");
        }

        /// <summary>
        /// Looks up any tag, including ones without a named accessor below; what comes back for an
        /// unknown tag is decided by DoTranslate.
        /// </summary>
        public static string Translate(string tag)
        {
            return DoTranslate(tag);
        }
        
        /// <summary>
        /// Lets a caller check for a tag before calling Translate, for instance when the tag is
        /// built at run time rather than taken from an accessor.
        /// </summary>
        public static bool HasTranslation(string tag)
        {
            return DoHasTranslation(tag);
        }

        /// <summary>
        /// Each accessor below passes a string literal equal to its own method name; the literal,
        /// not the method name, is the lookup key, so renaming a method without changing its
        /// literal keeps the old key.
        /// </summary>
        public static string Accept() { return Translate("Accept"); }
        public static string Add() { return Translate("Add"); }
        public static string Altitude() { return Translate("Altitude"); }
        public static string AltitudeShort() { return Translate("AltitudeShort"); }
        public static string Apply() { return Translate("Apply"); }
        public static string Auto() { return Translate("Auto"); }
        public static string Cancel() { return Translate("Cancel"); }
        public static string Change() { return Translate("Change"); }
        public static string Clear() { return Translate("Clear"); }
        public static string Close() { return Translate("Close"); }
        public static string Connect() { return Translate("Connect"); }
        public static string Connected() { return Translate("Connected"); }
        public static string Copy() { return Translate("Copy"); }
        public static string Copying() { return Translate("Copying"); }
        public static string Cut() { return Translate("Cut"); }
        /// <summary>
        /// DateDay and DateDays are separate tags, so the singular and plural forms are looked up
        /// independently rather than derived from one another.
        /// </summary>
        public static string Date() { return Translate("Date"); }
        public static string DateDay() { return Translate("DateDay"); }
        public static string DateDays() { return Translate("DateDays"); }
        public static string DateMonth() { return Translate("DateMonth"); }
        public static string DateYear() { return Translate("DateYear"); }
        public static string Default() { return Translate("Default"); }
        public static string Delete() { return Translate("Delete"); }
        public static string DeselectAll() { return Translate("DeselectAll"); }
        public static string Device() { return Translate("Device"); }
        public static string Disconnect() { return Translate("Disconnect"); }
        public static string Disconnected() { return Translate("Disconnected"); }
        public static string DontShowAgain() { return Translate("DontShowAgain"); }
        public static string Download() { return Translate("Download"); }
        public static string Edit() { return Translate("Edit"); }
        /// <summary>
        /// Both the Err and Error prefixes are in use here and are passed through unchanged as part
        /// of the tag.
        /// </summary>
        public static string ErrNotImpl() { return Translate("ErrNotImpl"); }
        public static string ErrorUnexpectedErrorHappened() { return Translate("ErrorUnexpectedErrorHappened"); }
        public static string Export() { return Translate("Export"); }
        public static string File() { return Translate("File"); }
        public static string FileDoesntExist() { return Translate("FileDoesntExist"); }
        public static string FileName() { return Translate("FileName"); }
        public static string Files() { return Translate("Files"); }
        public static string Help() { return Translate("Help"); }
        public static string Insert() { return Translate("Insert"); }
        public static string Loading() { return Translate("Loading"); }
        public static string LongOperation() { return Translate("LongOperation"); }
        /// <summary>
        /// The Menu and MenuItem prefixes are part of the tag itself, so "Open" and "MenuItemOpen"
        /// would be separate entries.
        /// </summary>
        public static string MenuItemAboutProgram() { return Translate("MenuItemAboutProgram"); }
        public static string MenuItemCascade() { return Translate("MenuItemCascade"); }
        public static string MenuItemCloseAll() { return Translate("MenuItemCloseAll"); }
        public static string MenuItemExit() { return Translate("MenuItemExit"); }
        public static string MenuItemExport() { return Translate("MenuItemExport"); }
        public static string MenuItemHelpUserManual() { return Translate("MenuItemHelpUserManual"); }
        public static string MenuItemLanguages() { return Translate("MenuItemLanguages"); }
        public static string MenuItemOpen() { return Translate("MenuItemOpen"); }
        public static string MenuItemRecent() { return Translate("MenuItemRecent"); }
        public static string MenuItemSave() { return Translate("MenuItemSave"); }
        public static string MenuItemSaveAs() { return Translate("MenuItemSaveAs"); }
        public static string MenuItemTileHorz() { return Translate("MenuItemTileHorz"); }
        public static string MenuItemTileVert() { return Translate("MenuItemTileVert"); }
        public static string MenuTools() { return Translate("MenuTools"); }
        public static string MenuView() { return Translate("MenuView"); }
        public static string MenuWindow() { return Translate("MenuWindow"); }
        public static string Move() { return Translate("Move"); }
        public static string Name() { return Translate("Name"); }
        public static string No() { return Translate("No"); }
        public static string Off() { return Translate("Off"); }
        public static string OK() { return Translate("OK"); }
        public static string On() { return Translate("On"); }
        public static string Opening() { return Translate("Opening"); }
        public static string Parameter() { return Translate("Parameter"); }
        public static string Parameters() { return Translate("Parameters"); }
        public static string Paste() { return Translate("Paste"); }
        public static string Path() { return Translate("Path"); }
        public static string Pause() { return Translate("Pause"); }
        public static string PleaseWait() { return Translate("PleaseWait"); }
        public static string Position() { return Translate("Position"); }
        public static string Redo() { return Translate("Redo"); }
        public static string Refresh() { return Translate("Refresh"); }
        public static string RelativeTime() { return Translate("RelativeTime"); }
        public static string Rename() { return Translate("Rename"); }
        /// <summary>
        /// ResCancel and ResOK are tags distinct from Cancel and OK, so each pair can carry a
        /// different translation.
        /// </summary>
        public static string ResCancel() { return Translate("ResCancel"); }
        public static string ResOK() { return Translate("ResOK"); }
        public static string Saving() { return Translate("Saving"); }
        public static string Select() { return Translate("Select"); }
        public static string SelectAll() { return Translate("SelectAll"); }
        public static string Settings() { return Translate("Settings"); }
        public static string Size() { return Translate("Size"); }
        public static string Speed() { return Translate("Speed"); }
        /// <summary>
        /// SpeedOverGround and SpeedShort sit beside Speed as separate tags, just as AltitudeShort
        /// pairs with Altitude.
        /// </summary>
        public static string SpeedOverGround() { return Translate("SpeedOverGround"); }
        public static string SpeedShort() { return Translate("SpeedShort"); }
        public static string Start() { return Translate("Start"); }
        public static string Status() { return Translate("Status"); }
        /// <summary>
        /// Each Status tag yields a fixed word; no accessor takes arguments, so any count or detail
        /// has to be combined by the caller.
        /// </summary>
        public static string StatusCanceled() { return Translate("StatusCanceled"); }
        public static string StatusCancelling() { return Translate("StatusCancelling"); }
        public static string StatusFailed() { return Translate("StatusFailed"); }
        public static string StatusFinished() { return Translate("StatusFinished"); }
        public static string StatusRecording() { return Translate("StatusRecording"); }
        public static string StatusSuccessfully() { return Translate("StatusSuccessfully"); }
        public static string StatusWaiting() { return Translate("StatusWaiting"); }
        public static string Stop() { return Translate("Stop"); }
        public static string Test() { return Translate("Test"); }
        public static string Time() { return Translate("Time"); }
        /// <summary>
        /// TimeHours, TimeMinutes and TimeSeconds are unit words looked up one by one; like every
        /// accessor here they return only the translated text and do no formatting.
        /// </summary>
        public static string TimeHours() { return Translate("TimeHours"); }
        public static string TimeMinutes() { return Translate("TimeMinutes"); }
        public static string TimeSeconds() { return Translate("TimeSeconds"); }
        public static string TimeUTC() { return Translate("TimeUTC"); }
        public static string TreeCollapse() { return Translate("TreeCollapse"); }
        public static string TreeExpand() { return Translate("TreeExpand"); }
        public static string Type() { return Translate("Type"); }
        public static string Undo() { return Translate("Undo"); }
        public static string Update() { return Translate("Update"); }
        public static string Value() { return Translate("Value"); }
        /// <summary>
        /// ValueCurrent and ValueNew differ from Value only by tag; this class applies no fallback
        /// of its own between related tags.
        /// </summary>
        public static string ValueCurrent() { return Translate("ValueCurrent"); }
        public static string ValueNew() { return Translate("ValueNew"); }
        public static string Version() { return Translate("Version"); }
        public static string Yes() { return Translate("Yes"); }
    }
}
