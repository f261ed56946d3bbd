/*
 * Supplies localized user-interface text by mapping fixed text keys to translated strings through
 * a static wrapper over a generic translation base. A static constructor registers the module
 * under the name "GsgUiTranslation" before any static member declared here is used, so every call
 * into the class first triggers that initialization. Translate and HasTranslation forward a
 * caller's tag to the inherited DoTranslate and DoHasTranslation. Every other method takes no
 * arguments and returns Translate of a string literal equal to its own name, so callers use named
 * methods instead of repeating raw keys. The class keeps no state of its own, and any lookup data
 * sits behind the base class.
 */
namespace GsgUi.Translation
{
  /// <summary>
  /// The class passes itself as the base's generic argument, so the DoInitialize, DoTranslate and
  /// DoHasTranslation calls resolve against the base closed over this exact type. By the language's
  /// rules, any static data that base keeps is separate from the static data of a module closed
  /// over a different type argument, so two translation modules do not share that state through the
  /// base.
  /// </summary>
  public class GsgUiTranslation : TalriTiaAppUtilities.Translation.TranslationModule<GsgUiTranslation>
  {
    /// <summary>
    /// This runs at most once, before the first access to any static member declared in this class,
    /// so the first call to Translate, HasTranslation or any accessor below initializes the module.
    /// Calling DoTranslate directly through TranslationModule&lt;GsgUiTranslation&gt; touches no
    /// member declared here and so does not run this constructor. If DoInitialize throws, the
    /// runtime marks the type as failed, and every later access to the class throws
    /// TypeInitializationException instead of retrying.
    /// </summary>
    static GsgUiTranslation()
    {
      // The literal is the module name handed to the base and matches the class name. Changing it
      // changes the name the base initializes under, without touching any of the tag literals used
      // below.
      DoInitialize("GsgUiTranslation");
    }

    /// <summary>
    /// This is the single funnel for every accessor in the class. It returns exactly what
    /// DoTranslate gives for the tag and adds no caching, formatting, trimming or fallback. Because
    /// it is public, callers can also pass tags that have no named accessor, and those tags go
    /// through the same path.
    /// </summary>
    public static string Translate(string tag)
    {
      return DoTranslate(tag);
    }

    /// <summary>
    /// This lets a caller test whether a tag has an entry before relying on Translate. The answer
    /// comes unchanged from DoHasTranslation. None of the accessors in this class call it, so each
    /// one translates its tag without first checking that the tag is present.
    /// </summary>
    public static bool HasTranslation(string tag)
    {
      return DoHasTranslation(tag);
    }

    /// <summary>
    /// From here to the end every method follows one pattern: no parameters and one call to
    /// Translate with a literal identical to the method name. For example, AboutDescription()
    /// returns Translate("AboutDescription"), which returns DoTranslate("AboutDescription"). The
    /// name and the literal are written separately, so renaming a method leaves the looked-up tag
    /// unchanged, while editing the literal changes which entry is read.
    /// </summary>
    public static string AboutDescription()
    {
      return Translate("AboutDescription");
    }
    /// <summary>
    /// This returns the translated entry as a plain string. Whether that text holds a link depends
    /// only on the translation data, and nothing here opens, parses or validates it.
    /// </summary>
    public static string AboutLink()
    {
      return Translate("AboutLink");
    }
    /// <summary>
    /// This shares its prefix with AboutRegistrationNotOk below, but the two are separate lookups
    /// that differ only in their tag. Picking which one to show is left to the caller, since
    /// neither method reads any registration state.
    /// </summary>
    public static string AboutRegistration()
    {
      return Translate("AboutRegistration");
    }
    public static string AboutRegistrationNotOk()
    {
      return Translate("AboutRegistrationNotOk");
    }
    /// <summary>
    /// Like every accessor, this reads the entry again through Translate on each call instead of
    /// storing the string in a field. A caller that keeps the returned value keeps the text as it
    /// was at that moment.
    /// </summary>
    public static string AddMeasurementControl()
    {
      return Translate("AddMeasurementControl");
    }
    public static string Almanac()
    {
      return Translate("Almanac");
    }
    /// <summary>
    /// AltitudeAboveEllipsoid and AltitudeAboveEllipsoidDescr form a caption-and-description pair.
    /// The Descr suffix is part of the literal tag, so each half is fetched independently, and one
    /// may exist in the data without the other.
    /// </summary>
    public static string AltitudeAboveEllipsoid()
    {
      return Translate("AltitudeAboveEllipsoid");
    }
    public static string AltitudeAboveEllipsoidDescr()
    {
      return Translate("AltitudeAboveEllipsoidDescr");
    }
    /// <summary>
    /// AnglePhi and AngleTheta differ only in their tags. Any mapping from these captions to actual
    /// angle values is made by callers, because nothing here carries a number.
    /// </summary>
    public static string AnglePhi()
    {
      return Translate("AnglePhi");
    }
    public static string AngleTheta()
    {
      return Translate("AngleTheta");
    }
    /// <summary>
    /// The add and remove captions are independent lookups. A change to one tag literal does not
    /// affect the other, even though the names mirror each other.
    /// </summary>
    public static string AntennaPatternAddFrequency()
    {
      return Translate("AntennaPatternAddFrequency");
    }
    public static string AntennaPatternRemoveFrequency()
    {
      return Translate("AntennaPatternRemoveFrequency");
    }
    public static string AntexFiles()
    {
      return Translate("AntexFiles");
    }
    public static string AxisDistanceError()
    {
      return Translate("AxisDistanceError");
    }
    /// <summary>
    /// This only returns text. Despite the Exception suffix in its name, nothing here creates or
    /// throws an exception. ErrBadTrajectoryFile further down passes a different tag, so the two
    /// entries are separate lookups even if callers use them for the same situation.
    /// </summary>
    public static string BadTrajectoryFileException()
    {
      return Translate("BadTrajectoryFileException");
    }
    public static string BaseStation()
    {
      return Translate("BaseStation");
    }
    /// <summary>
    /// The long tag is passed verbatim as one key. The method does not assemble it from BaseStation
    /// plus a suffix, so it does not depend on the BaseStation entry above.
    /// </summary>
    public static string BaseStationCopyCoordsFromScenarioStart()
    {
      return Translate("BaseStationCopyCoordsFromScenarioStart");
    }
    public static string BaseStationToStartPositionDistance()
    {
      return Translate("BaseStationToStartPositionDistance");
    }
    /// <summary>
    /// The Cant* accessors return message text only. Detecting the condition and deciding when to
    /// show the message both happen in the callers.
    /// </summary>
    public static string CantDownloadNavigationData()
    {
      return Translate("CantDownloadNavigationData");
    }
    public static string CantParseDefaultNavigationFileName()
    {
      return Translate("CantParseDefaultNavigationFileName");
    }
    public static string CantSelectThisEditor()
    {
      return Translate("CantSelectThisEditor");
    }
    /// <summary>
    /// CategoryGeneral is looked up by its own tag. It is not derived from the Scen* category
    /// accessors further down, and those do not derive from it.
    /// </summary>
    public static string CategoryGeneral()
    {
      return Translate("CategoryGeneral");
    }
    public static string ChartsPanel()
    {
      return Translate("ChartsPanel");
    }
    public static string CnavTrainFiles()
    {
      return Translate("CnavTrainFiles");
    }
    public static string ComPortSettingsDialog()
    {
      return Translate("ComPortSettingsDialog");
    }
    public static string ComputeSatellitePreview()
    {
      return Translate("ComputeSatellitePreview");
    }
    /// <summary>
    /// The Connections* accessors cover captions and states for connection handling. Each one still
    /// resolves through a single literal tag, and none of them queries a real connection or its
    /// status.
    /// </summary>
    public static string ConnectionsConnect()
    {
      return Translate("ConnectionsConnect");
    }
    public static string ConnectionsEditAddress()
    {
      return Translate("ConnectionsEditAddress");
    }
    public static string ConnectionsEditName()
    {
      return Translate("ConnectionsEditName");
    }
    /// <summary>
    /// ConnectionsStateNotAvailable and ConnectionsStateUnknown are separate tags. Choosing between
    /// them according to an actual connection state is done by the caller.
    /// </summary>
    public static string ConnectionsStateNotAvailable()
    {
      return Translate("ConnectionsStateNotAvailable");
    }
    public static string ConnectionsStateUnknown()
    {
      return Translate("ConnectionsStateUnknown");
    }
    public static string ConnectionsTestFailed()
    {
      return Translate("ConnectionsTestFailed");
    }
    /// <summary>
    /// The Console* accessors come in Descr and Format variants. A Descr entry and a Format entry
    /// with the same stem, such as ConsoleConnectDescr and ConsoleConnectFormat, are unrelated
    /// lookups in this class.
    /// </summary>
    public static string ConsoleClhDescr()
    {
      return Translate("ConsoleClhDescr");
    }
    public static string ConsoleClsDescr()
    {
      return Translate("ConsoleClsDescr");
    }
    public static string ConsoleConnectDescr()
    {
      return Translate("ConsoleConnectDescr");
    }
    /// <summary>
    /// A Format entry is returned raw. If the text contains placeholders, the caller has to fill
    /// them, because this class does no string formatting and passes no arguments to the lookup.
    /// </summary>
    public static string ConsoleConnectFormat()
    {
      return Translate("ConsoleConnectFormat");
    }
    public static string ConsoleDisconnectDescr()
    {
      return Translate("ConsoleDisconnectDescr");
    }
    public static string ConsoleErrDescr()
    {
      return Translate("ConsoleErrDescr");
    }
    /// <summary>
    /// The returned text holds no command name. Any command the caller wants to mention has to be
    /// combined with this string outside this class.
    /// </summary>
    public static string ConsoleErrNoSuchCmd()
    {
      return Translate("ConsoleErrNoSuchCmd");
    }
    public static string ConsoleListDescr()
    {
      return Translate("ConsoleListDescr");
    }
    public static string ConsoleLoopDescr()
    {
      return Translate("ConsoleLoopDescr");
    }
    public static string ConsoleLoopFormat()
    {
      return Translate("ConsoleLoopFormat");
    }
    /// <summary>
    /// Like the other Format accessors, this returns only the template text. The number and order
    /// of any placeholders are fixed by the translation data, not by this method.
    /// </summary>
    public static string ConsoleNoArgsFormat()
    {
      return Translate("ConsoleNoArgsFormat");
    }
    /// <summary>
    /// The ConsoleNoErrors text is a fixed lookup. It reports nothing about an actual error state,
    /// which the caller must determine before showing it.
    /// </summary>
    public static string ConsoleNoErrors()
    {
      return Translate("ConsoleNoErrors");
    }
    public static string ConsoleQueryDescr()
    {
      return Translate("ConsoleQueryDescr");
    }
    public static string ConsoleQueryFormat()
    {
      return Translate("ConsoleQueryFormat");
    }
    public static string ConsoleReadDescr()
    {
      return Translate("ConsoleReadDescr");
    }
    public static string ConsoleWriteDescr()
    {
      return Translate("ConsoleWriteDescr");
    }
    public static string ConsoleWriteFormat()
    {
      return Translate("ConsoleWriteFormat");
    }
    public static string ConstellationEditorTip()
    {
      return Translate("ConstellationEditorTip");
    }
    public static string ConstellationEditorTitle()
    {
      return Translate("ConstellationEditorTitle");
    }
    /// <summary>
    /// Each call re-enters Translate. Code that shows this caption many times performs a separate
    /// base lookup each time, since nothing is memoized here.
    /// </summary>
    public static string CopyFromMeasurement()
    {
      return Translate("CopyFromMeasurement");
    }
    public static string DefaultNavigationDataNotFound()
    {
      return Translate("DefaultNavigationDataNotFound");
    }
    public static string DownloadedFiles()
    {
      return Translate("DownloadedFiles");
    }
    /// <summary>
    /// The Err* accessors and the Error* accessors below use two different prefixes. Each tag is
    /// matched as written, so code that searches for one prefix will not find the other group.
    /// </summary>
    public static string ErrBadFormat()
    {
      return Translate("ErrBadFormat");
    }
    public static string ErrBadTrajectoryFile()
    {
      return Translate("ErrBadTrajectoryFile");
    }
    public static string ErrConsoleExecCmd()
    {
      return Translate("ErrConsoleExecCmd");
    }
    public static string ErrInternetConnectionUnavailable()
    {
      return Translate("ErrInternetConnectionUnavailable");
    }
    /// <summary>
    /// This returns the message only. The limit it refers to is not stored or checked in this
    /// class, and the caller supplies any number that has to appear beside it.
    /// </summary>
    public static string ErrMaximumEpochsNumberReached()
    {
      return Translate("ErrMaximumEpochsNumberReached");
    }
    /// <summary>
    /// Error2D and Error3D are two independent captions. This class does no dimension handling.
    /// </summary>
    public static string Error2D()
    {
      return Translate("Error2D");
    }
    public static string Error3D()
    {
      return Translate("Error3D");
    }
    public static string ErrorCantComputeForCurrentScenario()
    {
      return Translate("ErrorCantComputeForCurrentScenario");
    }
    /// <summary>
    /// The loading and saving variants below differ only in the last word of their tags. Keeping
    /// both literals intact is what keeps the two messages apart.
    /// </summary>
    public static string ErrorsWereDetectedDuringFileLoading()
    {
      return Translate("ErrorsWereDetectedDuringFileLoading");
    }
    public static string ErrorsWereDetectedDuringFileSaving()
    {
      return Translate("ErrorsWereDetectedDuringFileSaving");
    }
    public static string ErrTrajectoryRoutBuild()
    {
      return Translate("ErrTrajectoryRoutBuild");
    }
    public static string ErrVisaSetup()
    {
      return Translate("ErrVisaSetup");
    }
    /// <summary>
    /// The Event* accessors that start here are grouped only by name. Each has its own tag, and
    /// none of them reads or builds any event object.
    /// </summary>
    public static string Event()
    {
      return Translate("Event");
    }
    public static string EventArguments()
    {
      return Translate("EventArguments");
    }
    public static string EventChannel()
    {
      return Translate("EventChannel");
    }
    /// <summary>
    /// EventChannel and EventChannelDescr form a caption-and-description pair. The Descr entry is
    /// fetched separately, so a missing description does not affect the caption lookup.
    /// </summary>
    public static string EventChannelDescr()
    {
      return Translate("EventChannelDescr");
    }
    public static string EventChannelNumber()
    {
      return Translate("EventChannelNumber");
    }
    /// <summary>
    /// Most EventParam* entries come in Descr and Label pairs that share a stem, such as
    /// EventParamAbsPowerDescr and EventParamAbsPowerLabel. The pairing exists only in the names,
    /// and Translate treats each tag on its own.
    /// </summary>
    public static string EventParamAbsPowerDescr()
    {
      return Translate("EventParamAbsPowerDescr");
    }
    public static string EventParamAbsPowerLabel()
    {
      return Translate("EventParamAbsPowerLabel");
    }
    /// <summary>
    /// EventParamCRCFlag keeps the uppercase CRC inside the tag, and the literal reaches the lookup
    /// with that exact casing.
    /// </summary>
    public static string EventParamCRCFlag()
    {
      return Translate("EventParamCRCFlag");
    }
    public static string EventParamCRCFlagDescr()
    {
      return Translate("EventParamCRCFlagDescr");
    }
    /// <summary>
    /// EventParamCustom and EventParamDefault are plain captions with no Descr partner in this
    /// class, unlike most of the EventParam* entries around them.
    /// </summary>
    public static string EventParamCustom()
    {
      return Translate("EventParamCustom");
    }
    public static string EventParamDefault()
    {
      return Translate("EventParamDefault");
    }
    public static string EventParamDeleteInstanceDescr()
    {
      return Translate("EventParamDeleteInstanceDescr");
    }
    public static string EventParamDeleteInstanceLabel()
    {
      return Translate("EventParamDeleteInstanceLabel");
    }
    /// <summary>
    /// This entry has no Label or Descr suffix, so it stands alone rather than forming part of a
    /// pair.
    /// </summary>
    public static string EventParamDontAdjustNoisePower()
    {
      return Translate("EventParamDontAdjustNoisePower");
    }
    public static string EventParamDopplerChangeDescr()
    {
      return Translate("EventParamDopplerChangeDescr");
    }
    public static string EventParamDopplerChangeLabel()
    {
      return Translate("EventParamDopplerChangeLabel");
    }
    public static string EventParamDopplerIntervalDescr()
    {
      return Translate("EventParamDopplerIntervalDescr");
    }
    public static string EventParamDopplerIntervalLabel()
    {
      return Translate("EventParamDopplerIntervalLabel");
    }
    /// <summary>
    /// This Label entry has no Descr partner here, while the nearby Doppler and EffectTime entries
    /// each have both.
    /// </summary>
    public static string EventParamDuplicateTargetChannelLabel()
    {
      return Translate("EventParamDuplicateTargetChannelLabel");
    }
    public static string EventParamEffectTimeDescr()
    {
      return Translate("EventParamEffectTimeDescr");
    }
    public static string EventParamEffectTimeLabel()
    {
      return Translate("EventParamEffectTimeLabel");
    }
    public static string EventParamElevationObstructionLimitDescr()
    {
      return Translate("EventParamElevationObstructionLimitDescr");
    }
    public static string EventParamElevationObstructionLimitLabel()
    {
      return Translate("EventParamElevationObstructionLimitLabel");
    }
    public static string EventParamElevationSkyLimitDescr()
    {
      return Translate("EventParamElevationSkyLimitDescr");
    }
    public static string EventParamElevationSkyLimitLabel()
    {
      return Translate("EventParamElevationSkyLimitLabel");
    }
    /// <summary>
    /// EventParamEndBitPos and EventParamStartBitPos further down are separate captions. Any bit
    /// range they describe is handled entirely by the callers.
    /// </summary>
    public static string EventParamEndBitPos()
    {
      return Translate("EventParamEndBitPos");
    }
    public static string EventParamEnvironmentLabel()
    {
      return Translate("EventParamEnvironmentLabel");
    }
    /// <summary>
    /// The four EventParamEnvironmentModel* accessors (Open, Rural, Suburban, Urban) share a prefix
    /// but have no ordering or numbering in this class. A caller that lists them chooses the order
    /// itself.
    /// </summary>
    public static string EventParamEnvironmentModelOpen()
    {
      return Translate("EventParamEnvironmentModelOpen");
    }
    public static string EventParamEnvironmentModelRural()
    {
      return Translate("EventParamEnvironmentModelRural");
    }
    public static string EventParamEnvironmentModelSuburban()
    {
      return Translate("EventParamEnvironmentModelSuburban");
    }
    public static string EventParamEnvironmentModelUrban()
    {
      return Translate("EventParamEnvironmentModelUrban");
    }
    /// <summary>
    /// EventParamFrameID, EventParamPageID, EventParamSFID, EventParamStringID and EventParamWordID
    /// are all bare captions. Their tags end in an uppercase ID that is passed through unchanged.
    /// </summary>
    public static string EventParamFrameID()
    {
      return Translate("EventParamFrameID");
    }
    /// <summary>
    /// The caption and its Descr entry come back as text only. Nothing here parses or checks
    /// hexadecimal input.
    /// </summary>
    public static string EventParamHexString()
    {
      return Translate("EventParamHexString");
    }
    public static string EventParamHexStringDescr()
    {
      return Translate("EventParamHexStringDescr");
    }
    public static string EventParamMessageType()
    {
      return Translate("EventParamMessageType");
    }
    public static string EventParamMultipathInstanceDescr()
    {
      return Translate("EventParamMultipathInstanceDescr");
    }
    public static string EventParamMultipathInstanceLabel()
    {
      return Translate("EventParamMultipathInstanceLabel");
    }
    /// <summary>
    /// This pair labels a probability field. The class holds no value or range for it, and any
    /// limits come from the editing code.
    /// </summary>
    public static string EventParamNlosProbabilityDescr()
    {
      return Translate("EventParamNlosProbabilityDescr");
    }
    public static string EventParamNlosProbabilityLabel()
    {
      return Translate("EventParamNlosProbabilityLabel");
    }
    public static string EventParamPageID()
    {
      return Translate("EventParamPageID");
    }
    public static string EventParamPowerChangeDescr()
    {
      return Translate("EventParamPowerChangeDescr");
    }
    public static string EventParamPowerChangeLabel()
    {
      return Translate("EventParamPowerChangeLabel");
    }
    public static string EventParamPowerIntervalDescr()
    {
      return Translate("EventParamPowerIntervalDescr");
    }
    public static string EventParamPowerIntervalLabel()
    {
      return Translate("EventParamPowerIntervalLabel");
    }
    /// <summary>
    /// EventParamPrintFlag and its Descr entry follow the same caption-and-description scheme as
    /// EventParamCRCFlag above. Each of the four is a separate tag.
    /// </summary>
    public static string EventParamPrintFlag()
    {
      return Translate("EventParamPrintFlag");
    }
    public static string EventParamPrintFlagDescr()
    {
      return Translate("EventParamPrintFlagDescr");
    }
    public static string EventParamPropagationParametersType()
    {
      return Translate("EventParamPropagationParametersType");
    }
    public static string EventParamRangeChangeDescr()
    {
      return Translate("EventParamRangeChangeDescr");
    }
    public static string EventParamRangeChangeLabel()
    {
      return Translate("EventParamRangeChangeLabel");
    }
    public static string EventParamRangeIntervalDescr()
    {
      return Translate("EventParamRangeIntervalDescr");
    }
    public static string EventParamRangeIntervalLabel()
    {
      return Translate("EventParamRangeIntervalLabel");
    }
    public static string EventParamRelDopplerDescr()
    {
      return Translate("EventParamRelDopplerDescr");
    }
    public static string EventParamRelDopplerLabel()
    {
      return Translate("EventParamRelDopplerLabel");
    }
    public static string EventParamRelPowerDescr()
    {
      return Translate("EventParamRelPowerDescr");
    }
    public static string EventParamRelPowerLabel()
    {
      return Translate("EventParamRelPowerLabel");
    }
    public static string EventParamRelRangeDescr()
    {
      return Translate("EventParamRelRangeDescr");
    }
    public static string EventParamRelRangeLabel()
    {
      return Translate("EventParamRelRangeLabel");
    }
    /// <summary>
    /// EventParamRepeat and EventParamRepeatDescr are independent lookups. The caption does not
    /// embed the description, and the description does not embed the caption.
    /// </summary>
    public static string EventParamRepeat()
    {
      return Translate("EventParamRepeat");
    }
    public static string EventParamRepeatDescr()
    {
      return Translate("EventParamRepeatDescr");
    }
    /// <summary>
    /// The Duplicate entries here are distinct from EventParamDuplicateTargetChannelLabel and
    /// EventTypeDuplicate, and each one is keyed by its own literal.
    /// </summary>
    public static string EventParamSatelliteIdDuplicate()
    {
      return Translate("EventParamSatelliteIdDuplicate");
    }
    public static string EventParamSatelliteIdDuplicateDescr()
    {
      return Translate("EventParamSatelliteIdDuplicateDescr");
    }
    public static string EventParamSFID()
    {
      return Translate("EventParamSFID");
    }
    public static string EventParamSigType()
    {
      return Translate("EventParamSigType");
    }
    public static string EventParamStartBitPos()
    {
      return Translate("EventParamStartBitPos");
    }
    public static string EventParamStringID()
    {
      return Translate("EventParamStringID");
    }
    public static string EventParamTargetChannel()
    {
      return Translate("EventParamTargetChannel");
    }
    public static string EventParamTargetChannelDescr()
    {
      return Translate("EventParamTargetChannelDescr");
    }
    public static string EventParamWordID()
    {
      return Translate("EventParamWordID");
    }
    /// <summary>
    /// EventPrnDescr and EventTimeDescr have no matching caption method in this class. Callers that
    /// need a caption for them must get it elsewhere.
    /// </summary>
    public static string EventPrnDescr()
    {
      return Translate("EventPrnDescr");
    }
    /// <summary>
    /// EventTarget and its Channel, Prn, Scenario and System variants are separate tags. A caller
    /// picks among them, and no selection logic lives here.
    /// </summary>
    public static string EventTarget()
    {
      return Translate("EventTarget");
    }
    public static string EventTargetChannel()
    {
      return Translate("EventTargetChannel");
    }
    public static string EventTargetPrn()
    {
      return Translate("EventTargetPrn");
    }
    public static string EventTargetScenario()
    {
      return Translate("EventTargetScenario");
    }
    public static string EventTargetSystem()
    {
      return Translate("EventTargetSystem");
    }
    public static string EventTimeDescr()
    {
      return Translate("EventTimeDescr");
    }
    /// <summary>
    /// EventType heads the EventType* accessors that follow. Each variant's tag, such as
    /// EventTypeAbsPower, is looked up on its own and is not built from EventType plus a suffix.
    /// </summary>
    public static string EventType()
    {
      return Translate("EventType");
    }
    public static string EventTypeAbsPower()
    {
      return Translate("EventTypeAbsPower");
    }
    public static string EventTypeDelete()
    {
      return Translate("EventTypeDelete");
    }
    public static string EventTypeDuplicate()
    {
      return Translate("EventTypeDuplicate");
    }
    public static string EventTypeMultipath()
    {
      return Translate("EventTypeMultipath");
    }
    public static string EventTypeNavBits()
    {
      return Translate("EventTypeNavBits");
    }
    public static string EventTypePropEnv()
    {
      return Translate("EventTypePropEnv");
    }
    public static string EventTypeRelPower()
    {
      return Translate("EventTypeRelPower");
    }
    /// <summary>
    /// A plain caption lookup with no side effect. Calling it does not produce or write any report.
    /// </summary>
    public static string ExportReport()
    {
      return Translate("ExportReport");
    }
    public static string Fields()
    {
      return Translate("Fields");
    }
    /// <summary>
    /// FileManagerFiles and FileManagerFreeMem return captions only. Any file count or memory
    /// figure that appears next to them is supplied by the caller.
    /// </summary>
    public static string FileManagerFiles()
    {
      return Translate("FileManagerFiles");
    }
    public static string FileManagerFreeMem()
    {
      return Translate("FileManagerFreeMem");
    }
    /// <summary>
    /// The FilesFilter* accessors return their entries as-is. If a caller passes the text to a file
    /// dialog as a filter, the pattern syntax must already be present in the translation data,
    /// because nothing here builds or checks it.
    /// </summary>
    public static string FilesFilterAll()
    {
      return Translate("FilesFilterAll");
    }
    public static string FilesFilterAntennaPattern()
    {
      return Translate("FilesFilterAntennaPattern");
    }
    public static string FilesFilterCsvLog()
    {
      return Translate("FilesFilterCsvLog");
    }
    public static string FilesFilterEvent()
    {
      return Translate("FilesFilterEvent");
    }
    /// <summary>
    /// The tag includes mixed-case product wording and the uppercase CSV suffix, and it is matched
    /// exactly as written in the literal.
    /// </summary>
    public static string FilesFilterExportToSkydelCSV()
    {
      return Translate("FilesFilterExportToSkydelCSV");
    }
    public static string FilesFilterFirmware()
    {
      return Translate("FilesFilterFirmware");
    }
    public static string FilesFilterHtmlLog()
    {
      return Translate("FilesFilterHtmlLog");
    }
    public static string FilesFilterRsgTrajectory()
    {
      return Translate("FilesFilterRsgTrajectory");
    }
    public static string FilesFilterScenario()
    {
      return Translate("FilesFilterScenario");
    }
    public static string FilesFilterTextLog()
    {
      return Translate("FilesFilterTextLog");
    }
    public static string FilesFilterTrajectory()
    {
      return Translate("FilesFilterTrajectory");
    }
    /// <summary>
    /// FillWithValue is a bare caption. No value is carried with it, so the value shown to the user
    /// is supplied by the caller.
    /// </summary>
    public static string FillWithValue()
    {
      return Translate("FillWithValue");
    }
    /// <summary>
    /// The three FormSbasSatellitesListRadio* tags label alternative choices, with
    /// FormSbasSatellitesListTitle below as the heading. Which choice is active is not tracked
    /// here.
    /// </summary>
    public static string FormSbasSatellitesListRadioSbasFixedCount()
    {
      return Translate("FormSbasSatellitesListRadioSbasFixedCount");
    }
    public static string FormSbasSatellitesListRadioSbasOff()
    {
      return Translate("FormSbasSatellitesListRadioSbasOff");
    }
    public static string FormSbasSatellitesListRadioSpecifiedSbasSatellites()
    {
      return Translate("FormSbasSatellitesListRadioSpecifiedSbasSatellites");
    }
    public static string FormSbasSatellitesListTitle()
    {
      return Translate("FormSbasSatellitesListTitle");
    }
    /// <summary>
    /// Frequency, FromAngle and ToAngle further down are generic captions. They carry no units, and
    /// a unit suffix has to come from the caller or from the data.
    /// </summary>
    public static string Frequency()
    {
      return Translate("Frequency");
    }
    public static string FromAngle()
    {
      return Translate("FromAngle");
    }
    /// <summary>
    /// The GmUcPoints* accessors label buttons and actions that share a prefix. Every one resolves
    /// through its own literal, and adding a button means adding both a method and a data entry.
    /// </summary>
    public static string GmUcPointsButtonAdd()
    {
      return Translate("GmUcPointsButtonAdd");
    }
    public static string GmUcPointsButtonDelete()
    {
      return Translate("GmUcPointsButtonDelete");
    }
    public static string GmUcPointsButtonDuplicate()
    {
      return Translate("GmUcPointsButtonDuplicate");
    }
    public static string GmUcPointsButtonEdit()
    {
      return Translate("GmUcPointsButtonEdit");
    }
    public static string GmUcPointsButtonMultiEdit()
    {
      return Translate("GmUcPointsButtonMultiEdit");
    }
    public static string GmUcPointsEncloseTrajectory()
    {
      return Translate("GmUcPointsEncloseTrajectory");
    }
    public static string GmUcPointsUpdateElevations()
    {
      return Translate("GmUcPointsUpdateElevations");
    }
    /// <summary>
    /// This message text reports a view state, but the method does not inspect any view. The caller
    /// decides when the state applies.
    /// </summary>
    public static string GoogleMapsViewIsTurnedOff()
    {
      return Translate("GoogleMapsViewIsTurnedOff");
    }
    public static string GsgBrowser()
    {
      return Translate("GsgBrowser");
    }
    /// <summary>
    /// GsgUnitErrCanNotConnect and GsgUnitErrOptionNotInstalled are message lookups only.
    /// Connection attempts and option checks happen elsewhere.
    /// </summary>
    public static string GsgUnitErrCanNotConnect()
    {
      return Translate("GsgUnitErrCanNotConnect");
    }
    public static string GsgUnitErrOptionNotInstalled()
    {
      return Translate("GsgUnitErrOptionNotInstalled");
    }
    /// <summary>
    /// Index and IONEX are short tags. IONEX is passed in all capitals, and that exact casing
    /// reaches the lookup.
    /// </summary>
    public static string Index()
    {
      return Translate("Index");
    }
    public static string IONEX()
    {
      return Translate("IONEX");
    }
    public static string JammerLayerDescription()
    {
      return Translate("JammerLayerDescription");
    }
    public static string JammersLayers()
    {
      return Translate("JammersLayers");
    }
    public static string JammersVisiblePower()
    {
      return Translate("JammersVisiblePower");
    }
    /// <summary>
    /// The Label* accessors are captions for controls. Their tags keep the Label prefix, so they
    /// cannot be found by searching for the bare words.
    /// </summary>
    public static string LabelBtnRestoreDefaultConstellationState()
    {
      return Translate("LabelBtnRestoreDefaultConstellationState");
    }
    public static string LabelCheckBoxDontShowAgain()
    {
      return Translate("LabelCheckBoxDontShowAgain");
    }
    /// <summary>
    /// LabelFirstPointIndex and LabelLastPointIndex are independent captions. Nothing here enforces
    /// an order or range between the two indices they label.
    /// </summary>
    public static string LabelFirstPointIndex()
    {
      return Translate("LabelFirstPointIndex");
    }
    public static string LabelLastPointIndex()
    {
      return Translate("LabelLastPointIndex");
    }
    /// <summary>
    /// Unlike the Label* entries around it, this method name and its tag begin with a lowercase
    /// letter. The literal goes to the lookup exactly as written, so the entry is read under
    /// "labelPollingInterval" and not under a capitalized form.
    /// </summary>
    public static string labelPollingInterval()
    {
      return Translate("labelPollingInterval");
    }
    public static string LabelRegister()
    {
      return Translate("LabelRegister");
    }
    /// <summary>
    /// This is the second lowercase-initial tag. It follows the same rule as labelPollingInterval:
    /// the literal, not the method name, decides the key, so both must be kept in step by hand.
    /// </summary>
    public static string labelRtcmDelay()
    {
      return Translate("labelRtcmDelay");
    }
    public static string LabelTry()
    {
      return Translate("LabelTry");
    }
    /// <summary>
    /// This returns the warning text only. Whether a measurement is actually simplified is decided
    /// by the calling code.
    /// </summary>
    public static string MeasurementWillBeSimplified()
    {
      return Translate("MeasurementWillBeSimplified");
    }
    /// <summary>
    /// The Menu* accessors supply menu captions. Any shortcut markers inside the text come from the
    /// translation data, because nothing here inserts or strips them.
    /// </summary>
    public static string MenuConsoleAutoCheckErrorQueue()
    {
      return Translate("MenuConsoleAutoCheckErrorQueue");
    }
    public static string MenuItemAccidentEmergencyCallSystems()
    {
      return Translate("MenuItemAccidentEmergencyCallSystems");
    }
    public static string MenuItemHelpProtocolRef()
    {
      return Translate("MenuItemHelpProtocolRef");
    }
    public static string Modified()
    {
      return Translate("Modified");
    }
    /// <summary>
    /// The MsgText* accessors supply dialog bodies, and the MsgTitle* accessors further down supply
    /// dialog titles. Each is an independent lookup.
    /// </summary>
    public static string MsgTextCloseBusyWindow()
    {
      return Translate("MsgTextCloseBusyWindow");
    }
    public static string MsgTextConfirmCopy()
    {
      return Translate("MsgTextConfirmCopy");
    }
    public static string MsgTextConfirmDelete()
    {
      return Translate("MsgTextConfirmDelete");
    }
    /// <summary>
    /// The confirmation text is returned without any duration value. It pairs in meaning with
    /// ScenDurationForever further down, but the two are not linked in code.
    /// </summary>
    public static string MsgTextConfirmDurationForever()
    {
      return Translate("MsgTextConfirmDurationForever");
    }
    public static string MsgTextConfirmOverwrite()
    {
      return Translate("MsgTextConfirmOverwrite");
    }
    public static string MsgTextConfirmSave()
    {
      return Translate("MsgTextConfirmSave");
    }
    public static string MsgTextOperationCancelled()
    {
      return Translate("MsgTextOperationCancelled");
    }
    public static string MsgTextOperationComplete()
    {
      return Translate("MsgTextOperationComplete");
    }
    public static string MsgTextRsgTrajectoryUpdateDisabled()
    {
      return Translate("MsgTextRsgTrajectoryUpdateDisabled");
    }
    /// <summary>
    /// Each MsgTitle accessor shares its suffix (Copy, Delete, Overwrite, Save) with a MsgText
    /// accessor above. A title and its body are fetched by separate calls, so one can be present
    /// while the other is missing.
    /// </summary>
    public static string MsgTitleConfirmCopy()
    {
      return Translate("MsgTitleConfirmCopy");
    }
    public static string MsgTitleConfirmDelete()
    {
      return Translate("MsgTitleConfirmDelete");
    }
    public static string MsgTitleConfirmOverwrite()
    {
      return Translate("MsgTitleConfirmOverwrite");
    }
    public static string MsgTitleConfirmSave()
    {
      return Translate("MsgTitleConfirmSave");
    }
    /// <summary>
    /// NoDefaultNavigationDataFound and DefaultNavigationDataNotFound above are different tags with
    /// similar wording. Each is looked up only by its own literal.
    /// </summary>
    public static string NoDefaultNavigationDataFound()
    {
      return Translate("NoDefaultNavigationDataFound");
    }
    public static string NoNavigationFiles()
    {
      return Translate("NoNavigationFiles");
    }
    /// <summary>
    /// The Open* accessors return captions and messages. None of them opens a file, window or
    /// editor.
    /// </summary>
    public static string OpeningAntennaFile()
    {
      return Translate("OpeningAntennaFile");
    }
    public static string OpenInScenarioGenerator()
    {
      return Translate("OpenInScenarioGenerator");
    }
    public static string OpenInTrajectoryEditor()
    {
      return Translate("OpenInTrajectoryEditor");
    }
    public static string OpenNewWindow()
    {
      return Translate("OpenNewWindow");
    }
    /// <summary>
    /// Parameters and ParametersPanel are distinct tags, and the shorter one is not a prefix lookup
    /// for the longer.
    /// </summary>
    public static string Parameters()
    {
      return Translate("Parameters");
    }
    public static string ParametersPanel()
    {
      return Translate("ParametersPanel");
    }
    /// <summary>
    /// The PositionErrorScatterChart* accessors supply chart text. Series names, limits and
    /// intervals are captions only, and the numbers behind them are supplied elsewhere.
    /// </summary>
    public static string PositionErrorScatterChartConfidenceInterval()
    {
      return Translate("PositionErrorScatterChartConfidenceInterval");
    }
    public static string PositionErrorScatterChartErrorLimit()
    {
      return Translate("PositionErrorScatterChartErrorLimit");
    }
    public static string PositionErrorScatterChartMeanPositionError()
    {
      return Translate("PositionErrorScatterChartMeanPositionError");
    }
    public static string PositionErrorScatterChartPositionErrorSeries()
    {
      return Translate("PositionErrorScatterChartPositionErrorSeries");
    }
    public static string PositionErrorScatterChartShowErrorLimit()
    {
      return Translate("PositionErrorScatterChartShowErrorLimit");
    }
    public static string PreciseOrbit()
    {
      return Translate("PreciseOrbit");
    }
    /// <summary>
    /// Record and Recorder are separate short tags. The Recorder* accessors that follow each use
    /// their own full literal, not the Recorder entry plus a suffix.
    /// </summary>
    public static string Record()
    {
      return Translate("Record");
    }
    public static string Recorder()
    {
      return Translate("Recorder");
    }
    public static string RecorderActionsWithReceiverData()
    {
      return Translate("RecorderActionsWithReceiverData");
    }
    public static string RecorderAdditionalSerialPort()
    {
      return Translate("RecorderAdditionalSerialPort");
    }
    /// <summary>
    /// This success text is returned as-is. No recording state is read, so the caller must show it
    /// only after the work has finished.
    /// </summary>
    public static string RecorderCompletedSuccessfully()
    {
      return Translate("RecorderCompletedSuccessfully");
    }
    public static string RecorderCreateSubfolders()
    {
      return Translate("RecorderCreateSubfolders");
    }
    public static string RecorderDataAnalysis()
    {
      return Translate("RecorderDataAnalysis");
    }
    /// <summary>
    /// The RecorderErr* accessors supply validation messages. The checks they describe, such as a
    /// missing output folder or a serial port that is not selected, are done by callers, and each
    /// message is fetched by its own tag.
    /// </summary>
    public static string RecorderErrAtLeastOneRsgLogRecordTypeShouldBeSelected()
    {
      return Translate("RecorderErrAtLeastOneRsgLogRecordTypeShouldBeSelected");
    }
    public static string RecorderErrDeviceNotSelectedForRsgRetranslation()
    {
      return Translate("RecorderErrDeviceNotSelectedForRsgRetranslation");
    }
    public static string RecorderErrDeviceVisaAddressIsNotSpecified()
    {
      return Translate("RecorderErrDeviceVisaAddressIsNotSpecified");
    }
    public static string RecorderErrGsgUnitExchangeError()
    {
      return Translate("RecorderErrGsgUnitExchangeError");
    }
    public static string RecorderErrNoSerialPortSelected()
    {
      return Translate("RecorderErrNoSerialPortSelected");
    }
    public static string RecorderErrNoSerialPortSelectedForRedirection()
    {
      return Translate("RecorderErrNoSerialPortSelectedForRedirection");
    }
    public static string RecorderErrNoSerialPortsFound()
    {
      return Translate("RecorderErrNoSerialPortsFound");
    }
    public static string RecorderErrOnlyOneTypeOfRsgRecordsSupportedInCompatibilityMode()
    {
      return Translate("RecorderErrOnlyOneTypeOfRsgRecordsSupportedInCompatibilityMode");
    }
    public static string RecorderErrOutputDirIsNotSpecified()
    {
      return Translate("RecorderErrOutputDirIsNotSpecified");
    }
    /// <summary>
    /// This message and RecorderErrReceiverSerialPortEqualToRedirectSerialPort below describe
    /// similar port conflicts but use different tags, so each one must exist in the data on its
    /// own.
    /// </summary>
    public static string RecorderErrReceiverRedirPortSameAsGsgRedirPort()
    {
      return Translate("RecorderErrReceiverRedirPortSameAsGsgRedirPort");
    }
    public static string RecorderErrReceiverSerialPortEqualToRedirectSerialPort()
    {
      return Translate("RecorderErrReceiverSerialPortEqualToRedirectSerialPort");
    }
    public static string RecorderErrRecordingInProgressWhenFormClosing()
    {
      return Translate("RecorderErrRecordingInProgressWhenFormClosing");
    }
    public static string RecorderErrSourceUnitCantBeRsgRedirectionTarget()
    {
      return Translate("RecorderErrSourceUnitCantBeRsgRedirectionTarget");
    }
    public static string RecorderGsgNmeaDataRedirection()
    {
      return Translate("RecorderGsgNmeaDataRedirection");
    }
    public static string RecorderGsgUnit()
    {
      return Translate("RecorderGsgUnit");
    }
    public static string RecorderNavigationData()
    {
      return Translate("RecorderNavigationData");
    }
    public static string RecorderNavMessageData()
    {
      return Translate("RecorderNavMessageData");
    }
    public static string RecorderNavMessageDontDecode()
    {
      return Translate("RecorderNavMessageDontDecode");
    }
    public static string RecorderNmeaData()
    {
      return Translate("RecorderNmeaData");
    }
    public static string RecorderObservations()
    {
      return Translate("RecorderObservations");
    }
    /// <summary>
    /// RecorderObservationsDuration and its ScenarioLength variant are separate captions. The
    /// duration value itself is not handled in this class.
    /// </summary>
    public static string RecorderObservationsDuration()
    {
      return Translate("RecorderObservationsDuration");
    }
    public static string RecorderObservationsDurationScenarioLength()
    {
      return Translate("RecorderObservationsDurationScenarioLength");
    }
    public static string RecorderObservationsInterval()
    {
      return Translate("RecorderObservationsInterval");
    }
    /// <summary>
    /// The Start and StartImmediately captions are separate lookups. Selecting the start mode is up
    /// to the form that shows them.
    /// </summary>
    public static string RecorderObservationsStart()
    {
      return Translate("RecorderObservationsStart");
    }
    public static string RecorderObservationsStartImmediately()
    {
      return Translate("RecorderObservationsStartImmediately");
    }
    public static string RecorderOutputDir()
    {
      return Translate("RecorderOutputDir");
    }
    /// <summary>
    /// This returns question text only. Asking the user and creating any folder are both done by
    /// the caller.
    /// </summary>
    public static string RecorderOutputDirDoesntExistQuestion()
    {
      return Translate("RecorderOutputDirDoesntExistQuestion");
    }
    public static string RecorderOutputFile()
    {
      return Translate("RecorderOutputFile");
    }
    public static string RecorderPageConfig()
    {
      return Translate("RecorderPageConfig");
    }
    public static string RecorderPageTextData()
    {
      return Translate("RecorderPageTextData");
    }
    public static string RecorderPageView()
    {
      return Translate("RecorderPageView");
    }
    public static string RecorderPositionErrors()
    {
      return Translate("RecorderPositionErrors");
    }
    public static string RecorderReceiver()
    {
      return Translate("RecorderReceiver");
    }
    /// <summary>
    /// RecorderReceiverChip and RecorderReceiverChipOther are independent entries. The Other
    /// variant is not built from the base caption.
    /// </summary>
    public static string RecorderReceiverChip()
    {
      return Translate("RecorderReceiverChip");
    }
    public static string RecorderReceiverChipOther()
    {
      return Translate("RecorderReceiverChipOther");
    }
    public static string RecorderReceiverDataRedirection()
    {
      return Translate("RecorderReceiverDataRedirection");
    }
    public static string RecorderRedirectOutputToSerialPort()
    {
      return Translate("RecorderRedirectOutputToSerialPort");
    }
    /// <summary>
    /// RecorderRedirectToRsg, RecorderRedirectToRsgPosition and RecorderRedirectToRsgSog are three
    /// tags sharing a stem. Each is a full literal resolved on its own.
    /// </summary>
    public static string RecorderRedirectToRsg()
    {
      return Translate("RecorderRedirectToRsg");
    }
    public static string RecorderRedirectToRsgPosition()
    {
      return Translate("RecorderRedirectToRsgPosition");
    }
    public static string RecorderRedirectToRsgSog()
    {
      return Translate("RecorderRedirectToRsgSog");
    }
    public static string RecorderRestartScenarioAtBeginning()
    {
      return Translate("RecorderRestartScenarioAtBeginning");
    }
    public static string RecorderRsgData()
    {
      return Translate("RecorderRsgData");
    }
    public static string RecorderRsgType()
    {
      return Translate("RecorderRsgType");
    }
    public static string RecorderSatellitesData()
    {
      return Translate("RecorderSatellitesData");
    }
    public static string RecorderSaveDataToFileSystem()
    {
      return Translate("RecorderSaveDataToFileSystem");
    }
    /// <summary>
    /// The Beginning and End question texts differ only in the last words of their tags. Keeping
    /// both literals exact keeps the two prompts apart.
    /// </summary>
    public static string RecorderScenarioWillBeStoppedAtTheBeginningQuestion()
    {
      return Translate("RecorderScenarioWillBeStoppedAtTheBeginningQuestion");
    }
    public static string RecorderScenarioWillBeStoppedAtTheEndQuestion()
    {
      return Translate("RecorderScenarioWillBeStoppedAtTheEndQuestion");
    }
    public static string RecorderSendPredefinedHeight()
    {
      return Translate("RecorderSendPredefinedHeight");
    }
    /// <summary>
    /// The ToolTip suffix is part of the tag. The tooltip and the RecorderSendPredefinedHeight
    /// caption above are therefore fetched separately.
    /// </summary>
    public static string RecorderSendPredefinedHeightToolTip()
    {
      return Translate("RecorderSendPredefinedHeightToolTip");
    }
    public static string RecorderSerialPort()
    {
      return Translate("RecorderSerialPort");
    }
    public static string RecorderStopScenarioAtTheEnd()
    {
      return Translate("RecorderStopScenarioAtTheEnd");
    }
    public static string RecorderVisaResourceAddress()
    {
      return Translate("RecorderVisaResourceAddress");
    }
    /// <summary>
    /// RegisterMsgNOK, RegisterMsgOK and RegisterPrompt are plain message lookups. This class does
    /// not perform registration or track its outcome.
    /// </summary>
    public static string RegisterMsgNOK()
    {
      return Translate("RegisterMsgNOK");
    }
    public static string RegisterMsgOK()
    {
      return Translate("RegisterMsgOK");
    }
    public static string RegisterPrompt()
    {
      return Translate("RegisterPrompt");
    }
    /// <summary>
    /// The Rsg* accessors that follow cover captions, buttons, columns and groups. Each has a full
    /// literal tag and no shared prefix logic.
    /// </summary>
    public static string RsgAntennaType()
    {
      return Translate("RsgAntennaType");
    }
    public static string RsgBodyCenterType()
    {
      return Translate("RsgBodyCenterType");
    }
    public static string RsgBtnAdd()
    {
      return Translate("RsgBtnAdd");
    }
    public static string RsgBtnCleanup()
    {
      return Translate("RsgBtnCleanup");
    }
    public static string RsgBtnEdit()
    {
      return Translate("RsgBtnEdit");
    }
    public static string RsgBtnEnableTrajectoryUpdate()
    {
      return Translate("RsgBtnEnableTrajectoryUpdate");
    }
    public static string RsgBtnRemove()
    {
      return Translate("RsgBtnRemove");
    }
    /// <summary>
    /// The RsgColumn* accessors supply column headers. Their order in a table comes from the
    /// caller, not from this class.
    /// </summary>
    public static string RsgColumnCommand()
    {
      return Translate("RsgColumnCommand");
    }
    public static string RsgColumnParameters()
    {
      return Translate("RsgColumnParameters");
    }
    public static string RsgColumnScpiCommand()
    {
      return Translate("RsgColumnScpiCommand");
    }
    public static string RsgColumnTime()
    {
      return Translate("RsgColumnTime");
    }
    public static string RsgCommandEditor()
    {
      return Translate("RsgCommandEditor");
    }
    public static string RsgCommandParameters()
    {
      return Translate("RsgCommandParameters");
    }
    public static string RsgCommandTime()
    {
      return Translate("RsgCommandTime");
    }
    public static string RsgCommandType()
    {
      return Translate("RsgCommandType");
    }
    /// <summary>
    /// The RsgEditor* accessors hold maneuver captions and errors. Each message states a rule, such
    /// as a displacement that must not be zero, but the rule itself is enforced where the maneuver
    /// is computed, not here.
    /// </summary>
    public static string RsgEditorAccelerationManeuverTitle()
    {
      return Translate("RsgEditorAccelerationManeuverTitle");
    }
    public static string RsgEditorErrorClipboardPaste()
    {
      return Translate("RsgEditorErrorClipboardPaste");
    }
    public static string RsgEditorManeuverAccelerationOverGround()
    {
      return Translate("RsgEditorManeuverAccelerationOverGround");
    }
    public static string RsgEditorManeuverCantCalcManeuver()
    {
      return Translate("RsgEditorManeuverCantCalcManeuver");
    }
    public static string RsgEditorManeuverConfirmParameterChangeTitle()
    {
      return Translate("RsgEditorManeuverConfirmParameterChangeTitle");
    }
    public static string RsgEditorManeuverConfirmSpeedChangeText()
    {
      return Translate("RsgEditorManeuverConfirmSpeedChangeText");
    }
    /// <summary>
    /// This returns the error text only. The zero check it describes is not done here, so the
    /// caller must test the value before showing it.
    /// </summary>
    public static string RsgEditorManeuverDisplacementMustNotBeZero()
    {
      return Translate("RsgEditorManeuverDisplacementMustNotBeZero");
    }
    public static string RsgEditorManeuverDisplacementOverGround()
    {
      return Translate("RsgEditorManeuverDisplacementOverGround");
    }
    public static string RsgEditorManeuverDuration()
    {
      return Translate("RsgEditorManeuverDuration");
    }
    public static string RsgEditorManeuverFinalSpeed()
    {
      return Translate("RsgEditorManeuverFinalSpeed");
    }
    public static string RsgEditorManeuverFinalVerticalSpeed()
    {
      return Translate("RsgEditorManeuverFinalVerticalSpeed");
    }
    public static string RsgEditorManeuverInitialSpeed()
    {
      return Translate("RsgEditorManeuverInitialSpeed");
    }
    public static string RsgEditorManeuverInitialVerticalSpeed()
    {
      return Translate("RsgEditorManeuverInitialVerticalSpeed");
    }
    public static string RsgEditorManeuverNotEnoughConstraints()
    {
      return Translate("RsgEditorManeuverNotEnoughConstraints");
    }
    public static string RsgEditorManeuverOverGroundPathLength()
    {
      return Translate("RsgEditorManeuverOverGroundPathLength");
    }
    public static string RsgEditorManeuverSpeedChangesItsSign()
    {
      return Translate("RsgEditorManeuverSpeedChangesItsSign");
    }
    public static string RsgEditorManeuverVerticalAcceleration()
    {
      return Translate("RsgEditorManeuverVerticalAcceleration");
    }
    public static string RsgEditorManeuverVerticalDisplacement()
    {
      return Translate("RsgEditorManeuverVerticalDisplacement");
    }
    public static string RsgEditorManeuverVerticalPathLength()
    {
      return Translate("RsgEditorManeuverVerticalPathLength");
    }
    public static string RsgEditorPleaseWait()
    {
      return Translate("RsgEditorPleaseWait");
    }
    public static string RsgEditorScenarioEnd()
    {
      return Translate("RsgEditorScenarioEnd");
    }
    public static string RsgEditorTurnManeuverAdvancedParams()
    {
      return Translate("RsgEditorTurnManeuverAdvancedParams");
    }
    public static string RsgEditorTurnManeuverConstantRadius()
    {
      return Translate("RsgEditorTurnManeuverConstantRadius");
    }
    /// <summary>
    /// The four RsgEditorTurnManeuverError* entries (distance, duration, heading change, radius)
    /// each have their own tag, so a caller can report exactly which value was zero.
    /// </summary>
    public static string RsgEditorTurnManeuverErrorDistanceCantBeZero()
    {
      return Translate("RsgEditorTurnManeuverErrorDistanceCantBeZero");
    }
    public static string RsgEditorTurnManeuverErrorDurationCantBeZero()
    {
      return Translate("RsgEditorTurnManeuverErrorDurationCantBeZero");
    }
    public static string RsgEditorTurnManeuverErrorHeadingChangeCantBeZero()
    {
      return Translate("RsgEditorTurnManeuverErrorHeadingChangeCantBeZero");
    }
    public static string RsgEditorTurnManeuverErrorRadiusCantBeZero()
    {
      return Translate("RsgEditorTurnManeuverErrorRadiusCantBeZero");
    }
    public static string RsgEditorTurnManeuverHeadingChange()
    {
      return Translate("RsgEditorTurnManeuverHeadingChange");
    }
    /// <summary>
    /// RsgEditorTurnManeuverLeftTurn and RsgEditorTurnManeuverRightTurn are separate captions. Turn
    /// direction is not encoded in any value here.
    /// </summary>
    public static string RsgEditorTurnManeuverLeftTurn()
    {
      return Translate("RsgEditorTurnManeuverLeftTurn");
    }
    public static string RsgEditorTurnManeuverRadius()
    {
      return Translate("RsgEditorTurnManeuverRadius");
    }
    public static string RsgEditorTurnManeuverRightTurn()
    {
      return Translate("RsgEditorTurnManeuverRightTurn");
    }
    public static string RsgEditorTurnManeuverTitle()
    {
      return Translate("RsgEditorTurnManeuverTitle");
    }
    public static string RsgEditorUpdatingTrajectoryInProgress()
    {
      return Translate("RsgEditorUpdatingTrajectoryInProgress");
    }
    public static string RsgEditorVerticalAccelerationManeuverTitle()
    {
      return Translate("RsgEditorVerticalAccelerationManeuverTitle");
    }
    /// <summary>
    /// The RsgGroupName* accessors name command groups. Group membership is defined elsewhere, and
    /// these methods only return the display text.
    /// </summary>
    public static string RsgGroupNameAttitude()
    {
      return Translate("RsgGroupNameAttitude");
    }
    public static string RsgGroupNameCourse()
    {
      return Translate("RsgGroupNameCourse");
    }
    public static string RsgGroupNameKeplerOrbit()
    {
      return Translate("RsgGroupNameKeplerOrbit");
    }
    public static string RsgGroupNameManeuvers()
    {
      return Translate("RsgGroupNameManeuvers");
    }
    public static string RsgGroupNamePosition()
    {
      return Translate("RsgGroupNamePosition");
    }
    public static string RsgGroupNameSignal()
    {
      return Translate("RsgGroupNameSignal");
    }
    public static string RsgGroupNameSpecialGroup()
    {
      return Translate("RsgGroupNameSpecialGroup");
    }
    public static string RsgGroupNameSpeed()
    {
      return Translate("RsgGroupNameSpeed");
    }
    /// <summary>
    /// The RsgModelUndoRedoAction* accessors name undo and redo actions. They are separate from the
    /// TrajFormUndoRedoAction* tags further down even where the action word matches, such as Delete
    /// and Insert.
    /// </summary>
    public static string RsgModelUndoRedoActionCopy()
    {
      return Translate("RsgModelUndoRedoActionCopy");
    }
    public static string RsgModelUndoRedoActionDelete()
    {
      return Translate("RsgModelUndoRedoActionDelete");
    }
    public static string RsgModelUndoRedoActionInsert()
    {
      return Translate("RsgModelUndoRedoActionInsert");
    }
    public static string RsgModelUndoRedoActionMove()
    {
      return Translate("RsgModelUndoRedoActionMove");
    }
    public static string RsgModelUndoRedoActionReplace()
    {
      return Translate("RsgModelUndoRedoActionReplace");
    }
    public static string RsgModelUndoRedoActionSimplify()
    {
      return Translate("RsgModelUndoRedoActionSimplify");
    }
    /// <summary>
    /// RsgPlayerOutput and RsgPlayerSource are captions for the player. TitleRsgPlayer further down
    /// supplies the window title through a separate tag.
    /// </summary>
    public static string RsgPlayerOutput()
    {
      return Translate("RsgPlayerOutput");
    }
    public static string RsgPlayerSource()
    {
      return Translate("RsgPlayerSource");
    }
    /// <summary>
    /// The Now and SinceStart radio captions are independent. The selected option is kept by the
    /// form, not here.
    /// </summary>
    public static string RsgRadioBtnNow()
    {
      return Translate("RsgRadioBtnNow");
    }
    public static string RsgRadioBtnSinceStart()
    {
      return Translate("RsgRadioBtnSinceStart");
    }
    /// <summary>
    /// The Rtcm* accessors supply text for transmission options. Port numbers, versions and message
    /// types are only labelled here and are never stored.
    /// </summary>
    public static string RtcmErrorRtcmConfigQuery()
    {
      return Translate("RtcmErrorRtcmConfigQuery");
    }
    public static string RtcmMsgType()
    {
      return Translate("RtcmMsgType");
    }
    public static string RtcmNtripAcceptExternalConnections()
    {
      return Translate("RtcmNtripAcceptExternalConnections");
    }
    public static string RtcmNtripCasterPort()
    {
      return Translate("RtcmNtripCasterPort");
    }
    public static string RtcmNtripServerCaster()
    {
      return Translate("RtcmNtripServerCaster");
    }
    public static string RtcmOptions()
    {
      return Translate("RtcmOptions");
    }
    public static string RtcmVersion()
    {
      return Translate("RtcmVersion");
    }
    /// <summary>
    /// The SatelliteSeries* accessors label add actions. Adding one satellite and adding all
    /// satellites use separate tags.
    /// </summary>
    public static string SatelliteSeriesCtrlButtonAdd()
    {
      return Translate("SatelliteSeriesCtrlButtonAdd");
    }
    public static string SatelliteSeriesMenuAddAllSatellites()
    {
      return Translate("SatelliteSeriesMenuAddAllSatellites");
    }
    public static string SatelliteSeriesMenuAddSatellite()
    {
      return Translate("SatelliteSeriesMenuAddSatellite");
    }
    public static string SatellitesPreviewForStartPosition()
    {
      return Translate("SatellitesPreviewForStartPosition");
    }
    /// <summary>
    /// The Scen* accessors that follow hold scenario-editor text. Many come as a caption plus a
    /// Descr partner, and each half is a separate lookup.
    /// </summary>
    public static string ScenAltitudeShort()
    {
      return Translate("ScenAltitudeShort");
    }
    /// <summary>
    /// The ScenAntenna* variants (Cardioid, Helix, Patch, Zero) are captions for antenna choices.
    /// Their order in a list is set by the caller.
    /// </summary>
    public static string ScenAntennaCardioid()
    {
      return Translate("ScenAntennaCardioid");
    }
    public static string ScenAntennaHelix()
    {
      return Translate("ScenAntennaHelix");
    }
    public static string ScenAntennaModel()
    {
      return Translate("ScenAntennaModel");
    }
    public static string ScenAntennaModelDescr()
    {
      return Translate("ScenAntennaModelDescr");
    }
    public static string ScenAntennaPatch()
    {
      return Translate("ScenAntennaPatch");
    }
    public static string ScenAntennaZero()
    {
      return Translate("ScenAntennaZero");
    }
    public static string Scenario()
    {
      return Translate("Scenario");
    }
    public static string ScenarioSignalsBtnEditConstellation()
    {
      return Translate("ScenarioSignalsBtnEditConstellation");
    }
    /// <summary>
    /// The ScenCategory* accessors name editor categories. ScenSubcategoryOther further down uses a
    /// different prefix and is not part of this group's tags.
    /// </summary>
    public static string ScenCategoryAntenna()
    {
      return Translate("ScenCategoryAntenna");
    }
    public static string ScenCategoryAtmospheric()
    {
      return Translate("ScenCategoryAtmospheric");
    }
    public static string ScenCategoryBaseStation()
    {
      return Translate("ScenCategoryBaseStation");
    }
    public static string ScenCategoryConstellations()
    {
      return Translate("ScenCategoryConstellations");
    }
    public static string ScenCategoryModels()
    {
      return Translate("ScenCategoryModels");
    }
    public static string ScenCategoryNavigation()
    {
      return Translate("ScenCategoryNavigation");
    }
    public static string ScenCategorySatellitesPreview()
    {
      return Translate("ScenCategorySatellitesPreview");
    }
    public static string ScenCategorySignals()
    {
      return Translate("ScenCategorySignals");
    }
    /// <summary>
    /// The trailing digit is part of the tag. The literal "ScenCoordinatesFormat1" must match the
    /// data entry exactly, and this returns the template text with any placeholders left unfilled.
    /// </summary>
    public static string ScenCoordinatesFormat1()
    {
      return Translate("ScenCoordinatesFormat1");
    }
    public static string ScenDeltaLSF()
    {
      return Translate("ScenDeltaLSF");
    }
    public static string ScenDeltaLSFDescr()
    {
      return Translate("ScenDeltaLSFDescr");
    }
    public static string ScenDisableGnssPowerOffsets()
    {
      return Translate("ScenDisableGnssPowerOffsets");
    }
    public static string ScenDuration()
    {
      return Translate("ScenDuration");
    }
    /// <summary>
    /// ScenDurationForever, ScenDurationLoop and ScenDurationOnce each come with a Descr entry, six
    /// lookups in total. Which mode applies is decided by the scenario code.
    /// </summary>
    public static string ScenDurationForever()
    {
      return Translate("ScenDurationForever");
    }
    public static string ScenDurationForeverDescr()
    {
      return Translate("ScenDurationForeverDescr");
    }
    public static string ScenDurationLoop()
    {
      return Translate("ScenDurationLoop");
    }
    public static string ScenDurationLoopDescr()
    {
      return Translate("ScenDurationLoopDescr");
    }
    public static string ScenDurationOnce()
    {
      return Translate("ScenDurationOnce");
    }
    public static string ScenDurationOnceDescr()
    {
      return Translate("ScenDurationOnceDescr");
    }
    public static string ScenEnvironment()
    {
      return Translate("ScenEnvironment");
    }
    public static string ScenEventData()
    {
      return Translate("ScenEventData");
    }
    public static string ScenEventDataDescr()
    {
      return Translate("ScenEventDataDescr");
    }
    public static string ScenEventFilenameDescr()
    {
      return Translate("ScenEventFilenameDescr");
    }
    /// <summary>
    /// ScenFilesInRepo and ScenFilesInScenario are independent captions, and any file lists shown
    /// with them come from elsewhere.
    /// </summary>
    public static string ScenFilesInRepo()
    {
      return Translate("ScenFilesInRepo");
    }
    public static string ScenFilesInScenario()
    {
      return Translate("ScenFilesInScenario");
    }
    /// <summary>
    /// The ScenGen* accessors supply generator text. The ScenGenErr* messages name checks, such as
    /// an empty input file name or an output file equal to the input, that callers perform before
    /// showing them.
    /// </summary>
    public static string ScenGenActionOnSuccessfulGeneration()
    {
      return Translate("ScenGenActionOnSuccessfulGeneration");
    }
    public static string ScenGenErrInputFileDoesNotContainCorrectNmeaSentences()
    {
      return Translate("ScenGenErrInputFileDoesNotContainCorrectNmeaSentences");
    }
    public static string ScenGenErrInputFileNameIsEmpty()
    {
      return Translate("ScenGenErrInputFileNameIsEmpty");
    }
    public static string ScenGenErrInputFileNotExists()
    {
      return Translate("ScenGenErrInputFileNotExists");
    }
    public static string ScenGenErrOutputFileIsTheSameAsInputFile()
    {
      return Translate("ScenGenErrOutputFileIsTheSameAsInputFile");
    }
    public static string ScenGenErrOutputFileNameIsEmpty()
    {
      return Translate("ScenGenErrOutputFileNameIsEmpty");
    }
    public static string ScenGenErrProcessingError()
    {
      return Translate("ScenGenErrProcessingError");
    }
    public static string ScenGenErrScenarioTemplateNotExists()
    {
      return Translate("ScenGenErrScenarioTemplateNotExists");
    }
    public static string ScenGenErrScenarioTemplateReadError()
    {
      return Translate("ScenGenErrScenarioTemplateReadError");
    }
    public static string ScenGenGenerate()
    {
      return Translate("ScenGenGenerate");
    }
    public static string ScenGenInputFile()
    {
      return Translate("ScenGenInputFile");
    }
    /// <summary>
    /// The ScenGenNoAction and ScenGenOpen* captions describe alternative follow-up actions.
    /// Choosing and running the action happens outside this class.
    /// </summary>
    public static string ScenGenNoAction()
    {
      return Translate("ScenGenNoAction");
    }
    public static string ScenGenOpenEventFileInEventEditor()
    {
      return Translate("ScenGenOpenEventFileInEventEditor");
    }
    public static string ScenGenOpenNmeaInTrajectoryEditor()
    {
      return Translate("ScenGenOpenNmeaInTrajectoryEditor");
    }
    public static string ScenGenOpenScenarioInScenarioEditor()
    {
      return Translate("ScenGenOpenScenarioInScenarioEditor");
    }
    public static string ScenGenOpenScenarioInUploader()
    {
      return Translate("ScenGenOpenScenarioInUploader");
    }
    public static string ScenGenOutputFileName()
    {
      return Translate("ScenGenOutputFileName");
    }
    public static string ScenGenPowerOffset()
    {
      return Translate("ScenGenPowerOffset");
    }
    public static string ScenGenScenarioTemplate()
    {
      return Translate("ScenGenScenarioTemplate");
    }
    public static string ScenGenSnrChangeThreshold()
    {
      return Translate("ScenGenSnrChangeThreshold");
    }
    public static string ScenGenStationaryPeriod()
    {
      return Translate("ScenGenStationaryPeriod");
    }
    /// <summary>
    /// ScenGpsToUtcOffset is a caption only. No offset value is computed or stored here.
    /// </summary>
    public static string ScenGpsToUtcOffset()
    {
      return Translate("ScenGpsToUtcOffset");
    }
    public static string ScenHumidity()
    {
      return Translate("ScenHumidity");
    }
    public static string ScenHumidityDescr()
    {
      return Translate("ScenHumidityDescr");
    }
    public static string ScenInterferenceSignalRangeDescr()
    {
      return Translate("ScenInterferenceSignalRangeDescr");
    }
    public static string ScenIonoModel()
    {
      return Translate("ScenIonoModel");
    }
    public static string ScenIonoModelDescr()
    {
      return Translate("ScenIonoModelDescr");
    }
    public static string ScenIonoModelFilesDescr()
    {
      return Translate("ScenIonoModelFilesDescr");
    }
    /// <summary>
    /// ScenLabelEcefCoords and ScenLabelGeoCoords label two coordinate views. Converting between
    /// them is not part of this class.
    /// </summary>
    public static string ScenLabelEcefCoords()
    {
      return Translate("ScenLabelEcefCoords");
    }
    public static string ScenLabelGeoCoords()
    {
      return Translate("ScenLabelGeoCoords");
    }
    public static string ScenLabelSatsData()
    {
      return Translate("ScenLabelSatsData");
    }
    /// <summary>
    /// ScenLeverArm, its description and the dX, dY and dZ captions are five separate tags. Their
    /// axis letters are part of each literal.
    /// </summary>
    public static string ScenLeverArm()
    {
      return Translate("ScenLeverArm");
    }
    public static string ScenLeverArmDescription()
    {
      return Translate("ScenLeverArmDescription");
    }
    public static string ScenLeverArmdX()
    {
      return Translate("ScenLeverArmdX");
    }
    public static string ScenLeverArmdY()
    {
      return Translate("ScenLeverArmdY");
    }
    public static string ScenLeverArmdZ()
    {
      return Translate("ScenLeverArmdZ");
    }
    /// <summary>
    /// The ScenNavdata* accessors cover navigation-data text. The Downloader entry is keyed by its
    /// full name, independent of ScenNavdataDownloadDescr.
    /// </summary>
    public static string ScenNavdata()
    {
      return Translate("ScenNavdata");
    }
    public static string ScenNavdataDefaultDescr()
    {
      return Translate("ScenNavdataDefaultDescr");
    }
    public static string ScenNavdataDownloadDescr()
    {
      return Translate("ScenNavdataDownloadDescr");
    }
    public static string ScenNavdataDownloadedButNoDataInTheFile()
    {
      return Translate("ScenNavdataDownloadedButNoDataInTheFile");
    }
    public static string ScenNavdataDownloaderDownloadGnssNavdata()
    {
      return Translate("ScenNavdataDownloaderDownloadGnssNavdata");
    }
    public static string ScenNavdataFilesDescr()
    {
      return Translate("ScenNavdataFilesDescr");
    }
    public static string ScenNavSyncDescr()
    {
      return Translate("ScenNavSyncDescr");
    }
    public static string ScenNone()
    {
      return Translate("ScenNone");
    }
    public static string ScenNtpSync()
    {
      return Translate("ScenNtpSync");
    }
    public static string ScenOtherParameters()
    {
      return Translate("ScenOtherParameters");
    }
    public static string ScenPressure()
    {
      return Translate("ScenPressure");
    }
    public static string ScenPressureDescr()
    {
      return Translate("ScenPressureDescr");
    }
    /// <summary>
    /// ScenPropagationEnvironment and ScenEnvironment are different tags. Neither is derived from
    /// the other.
    /// </summary>
    public static string ScenPropagationEnvironment()
    {
      return Translate("ScenPropagationEnvironment");
    }
    public static string ScenRandomMpCP()
    {
      return Translate("ScenRandomMpCP");
    }
    public static string ScenRandomMpCPDescr()
    {
      return Translate("ScenRandomMpCPDescr");
    }
    public static string ScenRepository()
    {
      return Translate("ScenRepository");
    }
    public static string ScenRepositoryDescr()
    {
      return Translate("ScenRepositoryDescr");
    }
    public static string ScenRinexEditor()
    {
      return Translate("ScenRinexEditor");
    }
    public static string ScenSignal()
    {
      return Translate("ScenSignal");
    }
    public static string ScenSignalsCountDescr()
    {
      return Translate("ScenSignalsCountDescr");
    }
    public static string ScenSignalsGnss()
    {
      return Translate("ScenSignalsGnss");
    }
    public static string ScenSignalsSbasCountDescr()
    {
      return Translate("ScenSignalsSbasCountDescr");
    }
    /// <summary>
    /// The ScenSign* accessors cover signal settings. Most come in caption and Descr pairs, and
    /// each is fetched by its own full literal.
    /// </summary>
    public static string ScenSignAutoDescr()
    {
      return Translate("ScenSignAutoDescr");
    }
    public static string ScenSignBeidouSignals()
    {
      return Translate("ScenSignBeidouSignals");
    }
    public static string ScenSignElevationMask()
    {
      return Translate("ScenSignElevationMask");
    }
    public static string ScenSignElevationMaskDescr()
    {
      return Translate("ScenSignElevationMaskDescr");
    }
    public static string ScenSignEndOffset()
    {
      return Translate("ScenSignEndOffset");
    }
    public static string ScenSignEndOffsetDescr()
    {
      return Translate("ScenSignEndOffsetDescr");
    }
    public static string ScenSignInterFreqOffset()
    {
      return Translate("ScenSignInterFreqOffset");
    }
    public static string ScenSignInterFreqOffsetDescr()
    {
      return Translate("ScenSignInterFreqOffsetDescr");
    }
    public static string ScenSignInterFreqSlot()
    {
      return Translate("ScenSignInterFreqSlot");
    }
    public static string ScenSignInterFreqSlotDescr()
    {
      return Translate("ScenSignInterFreqSlotDescr");
    }
    public static string ScenSignInterModul()
    {
      return Translate("ScenSignInterModul");
    }
    public static string ScenSignInterModulDescr()
    {
      return Translate("ScenSignInterModulDescr");
    }
    public static string ScenSignInterPower()
    {
      return Translate("ScenSignInterPower");
    }
    public static string ScenSignInterPowerDescr()
    {
      return Translate("ScenSignInterPowerDescr");
    }
    public static string ScenSignInterSatId()
    {
      return Translate("ScenSignInterSatId");
    }
    public static string ScenSignInterSatIdDescr()
    {
      return Translate("ScenSignInterSatIdDescr");
    }
    public static string ScenSignInterSignalDescr()
    {
      return Translate("ScenSignInterSignalDescr");
    }
    public static string ScenSignInterSignals()
    {
      return Translate("ScenSignInterSignals");
    }
    public static string ScenSignInterSignalsDescr()
    {
      return Translate("ScenSignInterSignalsDescr");
    }
    public static string ScenSignInterType()
    {
      return Translate("ScenSignInterType");
    }
    public static string ScenSignInterTypeDescr()
    {
      return Translate("ScenSignInterTypeDescr");
    }
    public static string ScenSignJammerIsOn()
    {
      return Translate("ScenSignJammerIsOn");
    }
    /// <summary>
    /// This tag is "ScenSignJammerIsOnDecr" verbatim. Only that literal reaches DoTranslate, so the
    /// data entry must carry the same spelling for the lookup to match.
    /// </summary>
    public static string ScenSignJammerIsOnDecr()
    {
      return Translate("ScenSignJammerIsOnDecr");
    }
    public static string ScenSignJmrAlt()
    {
      return Translate("ScenSignJmrAlt");
    }
    public static string ScenSignJmrDescr()
    {
      return Translate("ScenSignJmrDescr");
    }
    public static string ScenSignJmrLat()
    {
      return Translate("ScenSignJmrLat");
    }
    public static string ScenSignJmrLon()
    {
      return Translate("ScenSignJmrLon");
    }
    /// <summary>
    /// The ScenSignMode* captions (Modulated, Noise, Prn, Sweep, Unmodulated) name signal modes.
    /// Mode handling lives outside this class.
    /// </summary>
    public static string ScenSignModeModulated()
    {
      return Translate("ScenSignModeModulated");
    }
    public static string ScenSignModeNoise()
    {
      return Translate("ScenSignModeNoise");
    }
    public static string ScenSignModePrn()
    {
      return Translate("ScenSignModePrn");
    }
    public static string ScenSignModeSweep()
    {
      return Translate("ScenSignModeSweep");
    }
    public static string ScenSignModeUnmodulated()
    {
      return Translate("ScenSignModeUnmodulated");
    }
    public static string ScenSignMultChannel()
    {
      return Translate("ScenSignMultChannel");
    }
    public static string ScenSignMultChannelDescr()
    {
      return Translate("ScenSignMultChannelDescr");
    }
    /// <summary>
    /// The ScenSignMult* accessors come as caption and Descr pairs for change, interval and offset
    /// of Doppler, power and range. That is nine captions, each with its own description tag.
    /// </summary>
    public static string ScenSignMultDopplerChange()
    {
      return Translate("ScenSignMultDopplerChange");
    }
    public static string ScenSignMultDopplerChangeDescr()
    {
      return Translate("ScenSignMultDopplerChangeDescr");
    }
    public static string ScenSignMultDopplerInterval()
    {
      return Translate("ScenSignMultDopplerInterval");
    }
    public static string ScenSignMultDopplerIntervalDescr()
    {
      return Translate("ScenSignMultDopplerIntervalDescr");
    }
    public static string ScenSignMultDopplerOffset()
    {
      return Translate("ScenSignMultDopplerOffset");
    }
    public static string ScenSignMultDopplerOffsetDescr()
    {
      return Translate("ScenSignMultDopplerOffsetDescr");
    }
    public static string ScenSignMultPowerChange()
    {
      return Translate("ScenSignMultPowerChange");
    }
    public static string ScenSignMultPowerChangeDescr()
    {
      return Translate("ScenSignMultPowerChangeDescr");
    }
    public static string ScenSignMultPowerInterval()
    {
      return Translate("ScenSignMultPowerInterval");
    }
    public static string ScenSignMultPowerIntervalDescr()
    {
      return Translate("ScenSignMultPowerIntervalDescr");
    }
    public static string ScenSignMultPowerOffset()
    {
      return Translate("ScenSignMultPowerOffset");
    }
    public static string ScenSignMultPowerOffsetDescr()
    {
      return Translate("ScenSignMultPowerOffsetDescr");
    }
    public static string ScenSignMultRangeChange()
    {
      return Translate("ScenSignMultRangeChange");
    }
    public static string ScenSignMultRangeChangeDescr()
    {
      return Translate("ScenSignMultRangeChangeDescr");
    }
    public static string ScenSignMultRangeInterval()
    {
      return Translate("ScenSignMultRangeInterval");
    }
    public static string ScenSignMultRangeIntervalDescr()
    {
      return Translate("ScenSignMultRangeIntervalDescr");
    }
    public static string ScenSignMultRangeOffset()
    {
      return Translate("ScenSignMultRangeOffset");
    }
    public static string ScenSignMultRangeOffsetDescr()
    {
      return Translate("ScenSignMultRangeOffsetDescr");
    }
    public static string ScenSignMultSignalDescr()
    {
      return Translate("ScenSignMultSignalDescr");
    }
    public static string ScenSignMultSignals()
    {
      return Translate("ScenSignMultSignals");
    }
    public static string ScenSignMultSignalsDescr()
    {
      return Translate("ScenSignMultSignalsDescr");
    }
    public static string ScenSignStartOffset()
    {
      return Translate("ScenSignStartOffset");
    }
    public static string ScenSignStartOffsetDescr()
    {
      return Translate("ScenSignStartOffsetDescr");
    }
    public static string ScenSignSweepTime()
    {
      return Translate("ScenSignSweepTime");
    }
    public static string ScenSignSweepTimeDescr()
    {
      return Translate("ScenSignSweepTimeDescr");
    }
    /// <summary>
    /// The ScenStartPos and ScenStartTime accessors are captions. Date and time descriptions use
    /// separate Descr tags, and no date value is handled here.
    /// </summary>
    public static string ScenStartPos()
    {
      return Translate("ScenStartPos");
    }
    public static string ScenStartPosAltitudeDescr()
    {
      return Translate("ScenStartPosAltitudeDescr");
    }
    public static string ScenStartTime()
    {
      return Translate("ScenStartTime");
    }
    public static string ScenStartTimeDateDescr()
    {
      return Translate("ScenStartTimeDateDescr");
    }
    public static string ScenStartTimeTimeDescr()
    {
      return Translate("ScenStartTimeTimeDescr");
    }
    public static string ScenSubcategoryOther()
    {
      return Translate("ScenSubcategoryOther");
    }
    public static string ScenTemperature()
    {
      return Translate("ScenTemperature");
    }
    public static string ScenTemperatureDescr()
    {
      return Translate("ScenTemperatureDescr");
    }
    public static string ScenTraj3GppDescr()
    {
      return Translate("ScenTraj3GppDescr");
    }
    /// <summary>
    /// The ScenTraj* accessors name trajectory choices and their descriptions.
    /// ScenTrajCircAnClockwise and ScenTrajCircClockwise are separate tags, and direction is not a
    /// value here.
    /// </summary>
    public static string ScenTrajCircAnClockwise()
    {
      return Translate("ScenTrajCircAnClockwise");
    }
    public static string ScenTrajCircClockwise()
    {
      return Translate("ScenTrajCircClockwise");
    }
    public static string ScenTrajCircle()
    {
      return Translate("ScenTrajCircle");
    }
    public static string ScenTrajCircleDescr()
    {
      return Translate("ScenTrajCircleDescr");
    }
    public static string ScenTrajCircleDiameter()
    {
      return Translate("ScenTrajCircleDiameter");
    }
    public static string ScenTrajCircleDiameterDescr()
    {
      return Translate("ScenTrajCircleDiameterDescr");
    }
    public static string ScenTrajCircleSpeedDescr()
    {
      return Translate("ScenTrajCircleSpeedDescr");
    }
    public static string ScenTrajFilenameDescr()
    {
      return Translate("ScenTrajFilenameDescr");
    }
    public static string ScenTrajStatic()
    {
      return Translate("ScenTrajStatic");
    }
    public static string ScenTrajStaticDescr()
    {
      return Translate("ScenTrajStaticDescr");
    }
    public static string ScenTrajTypeDescr()
    {
      return Translate("ScenTrajTypeDescr");
    }
    public static string ScenTrajUser()
    {
      return Translate("ScenTrajUser");
    }
    public static string ScenTrajUserDescr()
    {
      return Translate("ScenTrajUserDescr");
    }
    public static string ScenTropoModel()
    {
      return Translate("ScenTropoModel");
    }
    public static string ScenVehicle()
    {
      return Translate("ScenVehicle");
    }
    public static string SelectOutputFile()
    {
      return Translate("SelectOutputFile");
    }
    public static string SelectSatelliteDialogTitle()
    {
      return Translate("SelectSatelliteDialogTitle");
    }
    public static string SerialPortSettings()
    {
      return Translate("SerialPortSettings");
    }
    /// <summary>
    /// The Spoofing* accessors return status and option text. Starting, stopping or timing a test
    /// is done elsewhere, and these methods only return the text to display.
    /// </summary>
    public static string SpoofingAssumedFixTimeout()
    {
      return Translate("SpoofingAssumedFixTimeout");
    }
    public static string SpoofingPower()
    {
      return Translate("SpoofingPower");
    }
    public static string SpoofingReceiverFix()
    {
      return Translate("SpoofingReceiverFix");
    }
    public static string SpoofingStarted()
    {
      return Translate("SpoofingStarted");
    }
    public static string SpoofingStartingScenario()
    {
      return Translate("SpoofingStartingScenario");
    }
    public static string SpoofingStartOnFix()
    {
      return Translate("SpoofingStartOnFix");
    }
    public static string SpoofingStopped()
    {
      return Translate("SpoofingStopped");
    }
    public static string SpoofingTimeOffset()
    {
      return Translate("SpoofingTimeOffset");
    }
    public static string SpoofingUseReceiver()
    {
      return Translate("SpoofingUseReceiver");
    }
    public static string StartUploaderTool()
    {
      return Translate("StartUploaderTool");
    }
    public static string StopTotal()
    {
      return Translate("StopTotal");
    }
    public static string ThirdPartyLibrariesInfoLink()
    {
      return Translate("ThirdPartyLibrariesInfoLink");
    }
    /// <summary>
    /// The Title* accessors supply window titles. Each is distinct from the body captions of the
    /// same tool, such as TitleRsgPlayer versus RsgPlayerOutput.
    /// </summary>
    public static string TitleConnections()
    {
      return Translate("TitleConnections");
    }
    public static string TitleConsole()
    {
      return Translate("TitleConsole");
    }
    public static string TitleEdAntennaPattern()
    {
      return Translate("TitleEdAntennaPattern");
    }
    public static string TitleEdEvents()
    {
      return Translate("TitleEdEvents");
    }
    public static string TitleEdEventsEvent()
    {
      return Translate("TitleEdEventsEvent");
    }
    public static string TitleEdRsg()
    {
      return Translate("TitleEdRsg");
    }
    public static string TitleEdScenario()
    {
      return Translate("TitleEdScenario");
    }
    public static string TitleEdTrajectory()
    {
      return Translate("TitleEdTrajectory");
    }
    public static string TitleEdWaypoints()
    {
      return Translate("TitleEdWaypoints");
    }
    public static string TitleFileManager()
    {
      return Translate("TitleFileManager");
    }
    public static string TitleFormGmWaypointsMultiEditor()
    {
      return Translate("TitleFormGmWaypointsMultiEditor");
    }
    public static string TitleIonoFilesSelector()
    {
      return Translate("TitleIonoFilesSelector");
    }
    public static string TitleNavdataDownloader()
    {
      return Translate("TitleNavdataDownloader");
    }
    public static string TitleNavdataFilesSelector()
    {
      return Translate("TitleNavdataFilesSelector");
    }
    public static string TitleRegisterBox()
    {
      return Translate("TitleRegisterBox");
    }
    public static string TitleRsgPlayer()
    {
      return Translate("TitleRsgPlayer");
    }
    public static string TitleRtcmTransmission()
    {
      return Translate("TitleRtcmTransmission");
    }
    public static string TitleScenarioGenerator()
    {
      return Translate("TitleScenarioGenerator");
    }
    public static string TitleScenNavSync()
    {
      return Translate("TitleScenNavSync");
    }
    public static string TitleSpoofingTest()
    {
      return Translate("TitleSpoofingTest");
    }
    public static string TitleTipsBox()
    {
      return Translate("TitleTipsBox");
    }
    public static string TitleTrialBox()
    {
      return Translate("TitleTrialBox");
    }
    public static string TitleUnregistered()
    {
      return Translate("TitleUnregistered");
    }
    public static string TitleUploader()
    {
      return Translate("TitleUploader");
    }
    public static string ToAngle()
    {
      return Translate("ToAngle");
    }
    /// <summary>
    /// The TrajConv* and TrajConverter* accessors serve the trajectory converter. The two prefixes
    /// are different tags, so a caption under one is not found under the other.
    /// </summary>
    public static string TrajConvAskForOpen()
    {
      return Translate("TrajConvAskForOpen");
    }
    public static string TrajConvDownsampling()
    {
      return Translate("TrajConvDownsampling");
    }
    public static string TrajConvDownsamplingEnabled()
    {
      return Translate("TrajConvDownsamplingEnabled");
    }
    public static string TrajConvDownsamplingErrorType()
    {
      return Translate("TrajConvDownsamplingErrorType");
    }
    /// <summary>
    /// The Absolute and MeanSquared error-type captions are choices under
    /// TrajConvDownsamplingErrorType. Computing either error is outside this class.
    /// </summary>
    public static string TrajConvDownsamplingErrorTypeAbsolute()
    {
      return Translate("TrajConvDownsamplingErrorTypeAbsolute");
    }
    public static string TrajConvDownsamplingErrorTypeMeanSquared()
    {
      return Translate("TrajConvDownsamplingErrorTypeMeanSquared");
    }
    public static string TrajConvDownsamplingMaxError()
    {
      return Translate("TrajConvDownsamplingMaxError");
    }
    public static string TrajConvEditorDestinationButtonTooltip()
    {
      return Translate("TrajConvEditorDestinationButtonTooltip");
    }
    public static string TrajConverter()
    {
      return Translate("TrajConverter");
    }
    public static string TrajConverterButtonApplyPresets()
    {
      return Translate("TrajConverterButtonApplyPresets");
    }
    public static string TrajConverterFormTitle()
    {
      return Translate("TrajConverterFormTitle");
    }
    /// <summary>
    /// TrajConverterPresetAircraft, TrajConverterPresetShip and TrajConverterPresetVehicle are
    /// captions only. The preset values they stand for are not held here.
    /// </summary>
    public static string TrajConverterPresetAircraft()
    {
      return Translate("TrajConverterPresetAircraft");
    }
    public static string TrajConverterPresets()
    {
      return Translate("TrajConverterPresets");
    }
    public static string TrajConverterPresetShip()
    {
      return Translate("TrajConverterPresetShip");
    }
    public static string TrajConverterPresetVehicle()
    {
      return Translate("TrajConverterPresetVehicle");
    }
    public static string TrajConvFileDestinationButtonTooltip()
    {
      return Translate("TrajConvFileDestinationButtonTooltip");
    }
    public static string TrajConvFiles()
    {
      return Translate("TrajConvFiles");
    }
    public static string TrajConvInterpolation()
    {
      return Translate("TrajConvInterpolation");
    }
    public static string TrajConvInterpolationEnabled()
    {
      return Translate("TrajConvInterpolationEnabled");
    }
    public static string TrajConvInterpolationStep()
    {
      return Translate("TrajConvInterpolationStep");
    }
    public static string TrajConvOutput()
    {
      return Translate("TrajConvOutput");
    }
    public static string TrajConvOutputNewEditor()
    {
      return Translate("TrajConvOutputNewEditor");
    }
    public static string TrajConvOutputToFile()
    {
      return Translate("TrajConvOutputToFile");
    }
    public static string TrajConvOutputToFileAndOpenNewEditor()
    {
      return Translate("TrajConvOutputToFileAndOpenNewEditor");
    }
    public static string TrajConvParams()
    {
      return Translate("TrajConvParams");
    }
    public static string TrajConvParamsEqualization()
    {
      return Translate("TrajConvParamsEqualization");
    }
    public static string TrajConvParamsNmea()
    {
      return Translate("TrajConvParamsNmea");
    }
    public static string TrajConvParamsSmoothing()
    {
      return Translate("TrajConvParamsSmoothing");
    }
    public static string TrajConvParamsSmoothingEnabled()
    {
      return Translate("TrajConvParamsSmoothingEnabled");
    }
    public static string TrajConvResamplingUseSpeedChangeCheck()
    {
      return Translate("TrajConvResamplingUseSpeedChangeCheck");
    }
    /// <summary>
    /// Each Tooltip accessor in this block pairs by name with a caption, such as
    /// TrajConvSmoothingMaxAcceleration with TrajConvSmoothingMaxAccelerationTooltip, and the two
    /// are fetched by separate calls.
    /// </summary>
    public static string TrajConvResamplingUseSpeedChangeCheckTooltip()
    {
      return Translate("TrajConvResamplingUseSpeedChangeCheckTooltip");
    }
    public static string TrajConvSmoothingHeadingChangeThreshold()
    {
      return Translate("TrajConvSmoothingHeadingChangeThreshold");
    }
    public static string TrajConvSmoothingHeadingChangeThresholdTooltip()
    {
      return Translate("TrajConvSmoothingHeadingChangeThresholdTooltip");
    }
    public static string TrajConvSmoothingMaxAcceleration()
    {
      return Translate("TrajConvSmoothingMaxAcceleration");
    }
    public static string TrajConvSmoothingMaxAccelerationTooltip()
    {
      return Translate("TrajConvSmoothingMaxAccelerationTooltip");
    }
    public static string TrajConvSmoothingMaxAngularVelocity()
    {
      return Translate("TrajConvSmoothingMaxAngularVelocity");
    }
    public static string TrajConvSmoothingMaxAngularVelocityTooltip()
    {
      return Translate("TrajConvSmoothingMaxAngularVelocityTooltip");
    }
    public static string TrajConvSmoothingMaxVerticalVelocity()
    {
      return Translate("TrajConvSmoothingMaxVerticalVelocity");
    }
    public static string TrajConvSmoothingMaxVerticalVelocityTooltip()
    {
      return Translate("TrajConvSmoothingMaxVerticalVelocityTooltip");
    }
    /// <summary>
    /// The AbsoluteValue and PercentValue captions label two forms of one constraint. Any
    /// conversion between the two forms is done by callers.
    /// </summary>
    public static string TrajConvSmoothingSegmentRoundingConstraintAbsoluteValue()
    {
      return Translate("TrajConvSmoothingSegmentRoundingConstraintAbsoluteValue");
    }
    public static string TrajConvSmoothingSegmentRoundingConstraintPercentValue()
    {
      return Translate("TrajConvSmoothingSegmentRoundingConstraintPercentValue");
    }
    public static string TrajConvSource()
    {
      return Translate("TrajConvSource");
    }
    public static string TrajConvSourceButtonTooltip()
    {
      return Translate("TrajConvSourceButtonTooltip");
    }
    public static string TrajConvStationaryPeriod()
    {
      return Translate("TrajConvStationaryPeriod");
    }
    public static string TrajConvTipUseInterpol()
    {
      return Translate("TrajConvTipUseInterpol");
    }
    public static string TrajConvUseAltitude()
    {
      return Translate("TrajConvUseAltitude");
    }
    public static string TrajConvUseGga()
    {
      return Translate("TrajConvUseGga");
    }
    public static string TrajConvUseRmc()
    {
      return Translate("TrajConvUseRmc");
    }
    public static string TrajConvUseSpeed()
    {
      return Translate("TrajConvUseSpeed");
    }
    public static string TrajConvWarningStationaryPeriodOnlyForNmeaFiles()
    {
      return Translate("TrajConvWarningStationaryPeriodOnlyForNmeaFiles");
    }
    public static string Trajectory()
    {
      return Translate("Trajectory");
    }
    /// <summary>
    /// The TrajForm* accessors label the trajectory form. Its undo and redo actions use tags
    /// separate from the RsgModelUndoRedoAction* group.
    /// </summary>
    public static string TrajFormDuplicatePointDuration()
    {
      return Translate("TrajFormDuplicatePointDuration");
    }
    public static string TrajFormDuplicatePointEndSpeed()
    {
      return Translate("TrajFormDuplicatePointEndSpeed");
    }
    public static string TrajFormDuplicatePointTitle()
    {
      return Translate("TrajFormDuplicatePointTitle");
    }
    public static string TrajFormMenuEdit()
    {
      return Translate("TrajFormMenuEdit");
    }
    public static string TrajFormUndoRedoActionDelete()
    {
      return Translate("TrajFormUndoRedoActionDelete");
    }
    public static string TrajFormUndoRedoActionInsert()
    {
      return Translate("TrajFormUndoRedoActionInsert");
    }
    public static string TrajFormUndoRedoActionModify()
    {
      return Translate("TrajFormUndoRedoActionModify");
    }
    /// <summary>
    /// The TrajTip* accessors return hint text. TrajTipMapDragonly keeps its exact casing,
    /// lowercase "only" included, in the tag.
    /// </summary>
    public static string TrajTipCursorCoords()
    {
      return Translate("TrajTipCursorCoords");
    }
    public static string TrajTipMapDragonly()
    {
      return Translate("TrajTipMapDragonly");
    }
    public static string TrajTipRoutePanel()
    {
      return Translate("TrajTipRoutePanel");
    }
    public static string TrajTipSearchPanel()
    {
      return Translate("TrajTipSearchPanel");
    }
    /// <summary>
    /// This and its OnExport variant are separate warnings. The consistency check they report is
    /// not performed here.
    /// </summary>
    public static string TrajWarningInconsistentTrajectory()
    {
      return Translate("TrajWarningInconsistentTrajectory");
    }
    public static string TrajWarningInconsistentTrajectoryOnExport()
    {
      return Translate("TrajWarningInconsistentTrajectoryOnExport");
    }
    public static string TrajWaypoints()
    {
      return Translate("TrajWaypoints");
    }
    /// <summary>
    /// TrialMessage and TrialMessageDays are independent lookups. Any day count shown with them is
    /// supplied by the caller, because no value is passed to Translate.
    /// </summary>
    public static string TrialMessage()
    {
      return Translate("TrialMessage");
    }
    public static string TrialMessageDays()
    {
      return Translate("TrialMessageDays");
    }
    /// <summary>
    /// The UploaderMsg* accessors cover upload outcomes, split by firmware and scenario and by Ok,
    /// Nok and Canceled. Each combination is its own tag, and the caller picks the one that matches
    /// the result.
    /// </summary>
    public static string UploaderMsgCanceledFirmware()
    {
      return Translate("UploaderMsgCanceledFirmware");
    }
    public static string UploaderMsgCanceledScenario()
    {
      return Translate("UploaderMsgCanceledScenario");
    }
    public static string UploaderMsgFiles()
    {
      return Translate("UploaderMsgFiles");
    }
    public static string UploaderMsgNokFirmware()
    {
      return Translate("UploaderMsgNokFirmware");
    }
    public static string UploaderMsgNokScenario()
    {
      return Translate("UploaderMsgNokScenario");
    }
    public static string UploaderMsgNotEnoughFreeSpace()
    {
      return Translate("UploaderMsgNotEnoughFreeSpace");
    }
    public static string UploaderMsgOkFirmware()
    {
      return Translate("UploaderMsgOkFirmware");
    }
    public static string UploaderMsgOkScenarioWithAttachments()
    {
      return Translate("UploaderMsgOkScenarioWithAttachments");
    }
    public static string UploaderMsgOkSingleScenario()
    {
      return Translate("UploaderMsgOkSingleScenario");
    }
    public static string UploaderMsgPleasePowerCycleUnit()
    {
      return Translate("UploaderMsgPleasePowerCycleUnit");
    }
    public static string UploaderPromptConnections()
    {
      return Translate("UploaderPromptConnections");
    }
    public static string UploaderPromptPath()
    {
      return Translate("UploaderPromptPath");
    }
    /// <summary>
    /// The tag is taken verbatim from the literal "UploaderSelectScenaioAfterUpload", and that
    /// spelling is what the lookup receives.
    /// </summary>
    public static string UploaderSelectScenaioAfterUpload()
    {
      return Translate("UploaderSelectScenaioAfterUpload");
    }
    /// <summary>
    /// This is the last accessor, and it follows the same single-call pattern as all the others.
    /// Adding a new entry means adding a method like this together with a matching data entry for
    /// its tag.
    /// </summary>
    public static string WebInterfaceASWVersionIsNotSuitable()
    {
      return Translate("WebInterfaceASWVersionIsNotSuitable");
    }
  }
}
