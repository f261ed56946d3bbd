/*
 * Lets the user configure and run a trajectory conversion from one source into either a file or a
 * new trajectory editor, through a GmConverter instance. The constructor fills combo boxes and
 * numeric ranges, then restores the last-used values from AppSettings; closing the form writes
 * them back. Picking a source, destination or option refreshes which controls are enabled. Start
 * builds the converter's transformer list from the checked tabs and runs it. The converter reports
 * begin, progress and end events from a worker thread, and the handlers marshal them back to the
 * UI thread. A successful run ends by opening the result and closing the form.
 */
using System;
using System.Text;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppControls.General;
using TalriTiaAppControls.Simple;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Application;
using TalriTiaAppUtilities.Common;
using TalriTiaAppUtilities.Translation;
using TalriTiaAppUtilities.Units;
using TortaNia.Formats.Base;
using TortaNia.Formats.Gpx;
using TortaNia.Formats.Kml;
using TortaNia.Formats.Nmea;
using TortaNia.Services.GisMath;
using WelleVia.Editors.Scenario;
using WelleVia.Editors.Trajectory.Core;
using WelleVia.Editors.Trajectory.Exporter;
using WelleVia.Utils;
using WelleVia.Utils.Parameters;
using WelleVia.Utils.Settings;
using GsgUi.Common;
using GsgUi.Translation;
using GsgUi.Utils;


namespace GsgUi.Editors.Trajectory.GoogleMaps
{
  public partial class GmUcConverter : FormBase
  {
    /// <summary>
    /// One converter per form; the source, destination and transformer list all live on it and are
    /// replaced between runs.
    /// </summary>
    private readonly GmConverter _converter = new GmConverter();
    /// <summary>
    /// Relays the converter's progress events to the progress bar on the UI thread.
    /// </summary>
    private readonly ProgressBarInvoker _progressInvoker;

    /// <summary>
    /// When non-null, the source is fixed by the caller, so the source picker stays disabled in
    /// UpdateControlsEnableState.
    /// </summary>
    private ISource externalSource;

    /// <summary>
    /// Values match the order of the items Localize adds to comboPresets, so OnButtonApplyPresets
    /// can switch on the selected index.
    /// </summary>
    private enum ObjectType
    {
      Vehicle = 0,
      Aircraft,
      Ship
    }

    public ISource ExternalSource
    {
      get { return externalSource; }
      set { externalSource = value; }
    }

    public GmUcConverter()
      : base(true)
    {

      InitializeComponent();
      // Must follow InitializeComponent because it needs the created progress bar; it also runs in
      // design mode, unlike the setup below.
      _progressInvoker = new ProgressBarInvoker(progressBar, this);

      if (IdeParams.IsDesignMode()) return;



      // Localize must precede SettingsLoad because it adds the combo items whose SelectedIndex
      // SettingsLoad restores. Setting comboBoxAction.SelectedIndex to 0 there also fires its
      // change handler, which sets an editor destination.
      Localize();
      // Ranges are applied before SettingsLoad so that the stored values land inside the parameter
      // limits; a NumericUpDown throws when Value is set outside Minimum..Maximum.
      SetNumericRanges();
      Initialize();

      InitToolTips();
      SettingsLoad();
    }

    private void Initialize()
    {
      // Begin and end are routed to this form's handlers, which re-invoke themselves on the UI
      // thread; both progress events go to the invoker.
      _converter.TaskBegin += OnConvertBegin;
      _converter.TaskProgressInit += _progressInvoker.OnInit;
      _converter.TaskProgressChanged += _progressInvoker.OnValueChanged;
      _converter.TaskEnd += OnConvertEnd;
    }

    private static void NmeaCheckboxesHelper(CheckBox clicked, CheckBox other)
    {
      if (clicked.Checked && !other.Checked) return;


      clicked.Checked = !clicked.Checked;
    }

    private void OnLoad(object sender, EventArgs e)
    {
      // A null external source leaves the source box empty. The destination is then reset to the
      // editor, matching action index 0 chosen in Localize.
      SetSource(externalSource);
      SetEditorDestination();
    }

    private void OnClose(object sender, FormClosedEventArgs e)
    {
      SettingsSave();
    }

    public bool IsBusy()
    {
      // Lets the owner check whether a conversion is still running, for example before closing.
      return _converter.IsBusy();
    }

    #region Misc

    private void Localize()
    {
      Text = GsgUiTranslation.TrajConverterFormTitle();
      groupBoxInputTrajectory.Text = GsgUiTranslation.TrajConvSource();
      groupBoxOutputTrajectory.Text = GsgUiTranslation.TrajConvOutput();

      buttonStart.Text = CommonTranslation.Start();
      buttonStop.Text = CommonTranslation.Stop();

      comboBoxAction.Items.Add(GsgUiTranslation.TrajConvOutputNewEditor());
      comboBoxAction.Items.Add(GsgUiTranslation.TrajConvOutputToFileAndOpenNewEditor());
      comboBoxAction.Items.Add(GsgUiTranslation.TrajConvOutputToFile());
      // The item order here defines the indices tested in OnComboBoxActionSelectedIndexChanged: 0
      // is the editor and the others write a file.
      comboBoxAction.SelectedIndex = 0;

      // Shown whenever the destination is not an NMEA file, because the stationary period only
      // reaches the NMEA writer.
      labelStationayPeriodExplanation.Text = "*" + GsgUiTranslation.TrajConvWarningStationaryPeriodOnlyForNmeaFiles();
      labelStationayPeriodExplanation.Visible = false;

      labelPresets.Text = GsgUiTranslation.TrajConverterPresets();
      buttonApplyPresets.Text = GsgUiTranslation.TrajConverterButtonApplyPresets();
      comboPresets.Items.Add(GsgUiTranslation.TrajConverterPresetVehicle());
      comboPresets.Items.Add(GsgUiTranslation.TrajConverterPresetAircraft());
      comboPresets.Items.Add(GsgUiTranslation.TrajConverterPresetShip());
      comboPresets.SelectedIndex = 0;

      tabPageDownsampling.Text = GsgUiTranslation.TrajConvDownsampling();
      checkBoxDownsamplingEnabled.Text = GsgUiTranslation.TrajConvDownsamplingEnabled();
      checkBoxUseMaxSpeedChangeCheck.Text = UnitsUtils.CombineWithUnits(
          GsgUiTranslation.TrajConvResamplingUseSpeedChangeCheck(), UnitsOfMeasure.MetersPerSecond);
      labelDownsamplingErrorType.Text = GsgUiTranslation.TrajConvDownsamplingErrorType();
      comboBoxDownsamplingErrorType.Items.Add(GsgUiTranslation.TrajConvDownsamplingErrorTypeAbsolute());
      comboBoxDownsamplingErrorType.Items.Add(GsgUiTranslation.TrajConvDownsamplingErrorTypeMeanSquared());
      // Index 0 selects the absolute downsampler and 1 the mean-squared one in OnClickStart, so
      // this order must stay in step with it.
      comboBoxDownsamplingErrorType.SelectedIndex = 0;
      labelMaxErrorValue.Text = UnitsUtils.CombineWithUnits(
          GsgUiTranslation.TrajConvDownsamplingMaxError(), UnitsOfMeasure.Meters);


      tabPageSmoothing.Text = GsgUiTranslation.TrajConvParamsSmoothing();
      checkBoxSmoothingEnabled.Text = GsgUiTranslation.TrajConvParamsSmoothingEnabled();
      labelRoundingAbsoluteConstraint.Text = UnitsUtils.CombineWithUnits(
          GsgUiTranslation.TrajConvSmoothingSegmentRoundingConstraintAbsoluteValue(), UnitsOfMeasure.Meters);
      labelRoundingPercentConstraint.Text = UnitsUtils.CombineWithUnits(
        GsgUiTranslation.TrajConvSmoothingSegmentRoundingConstraintPercentValue(), UnitsOfMeasure.Percents);
      labelMaxAngularVelocity.Text = UnitsUtils.CombineWithUnits(
        GsgUiTranslation.TrajConvSmoothingMaxAngularVelocity(), UnitsOfMeasure.DegreesPerSecond);
      labelHeadingThreshold.Text = UnitsUtils.CombineWithUnits(
        GsgUiTranslation.TrajConvSmoothingHeadingChangeThreshold(), UnitsOfMeasure.Degrees);
      labelMaxVerticalSpeed.Text = UnitsUtils.CombineWithUnits(
        GsgUiTranslation.TrajConvSmoothingMaxVerticalVelocity(), UnitsOfMeasure.MetersPerSecond);
      labelMaxAcceleration.Text = UnitsUtils.CombineWithUnits(
        GsgUiTranslation.TrajConvSmoothingMaxAcceleration(), UnitsOfMeasure.MetersPerSecondSquared);



      tabPageInterpolation.Text = GsgUiTranslation.TrajConvInterpolation();
      checkBoxInterpolationEnabled.Text = GsgUiTranslation.TrajConvInterpolationEnabled();
      labelInterpolationStep.Text = UnitsUtils.CombineWithUnits(
          GsgUiTranslation.TrajConvInterpolationStep(), UnitsOfMeasure.Seconds);

      tabPageOtherSettings.Text = GsgUiTranslation.TrajConvParamsEqualization();
      checkBoxAlt.Text = UnitsUtils.CombineWithUnits(
          GsgUiTranslation.TrajConvUseAltitude(), UnitsOfMeasure.Meters);
      checkBoxSpeed.Text = UnitsUtils.CombineWithUnits(
          GsgUiTranslation.TrajConvUseSpeed(), UnitsOfMeasure.MetersPerSecond);

      tabPageNmea.Text = GsgUiTranslation.TrajConvParamsNmea();
      checkBoxStationaryPeriod.Text = UnitsUtils.CombineWithUnits(
          GsgUiTranslation.TrajConvStationaryPeriod(), UnitsOfMeasure.Seconds);

      buttonHelp.Text = CommonTranslation.Help();
    }

    private void SetNumericRanges()
    {
      SetUpNumeric(numericInterpol, AppSettings.Trajectory.ConvInterpol);
      SetUpNumeric(numericAltitude, AppSettings.Trajectory.ConvAltitude);
      SetUpNumeric(numericSpeed, AppSettings.Trajectory.ConvSpeed);

      SetUpNumeric(numericRoundingAbsoluteConstraint, AppSettings.Trajectory.ConvRoundingAbsoluteConstraint);
      SetUpNumeric(numericRoundingPercentConstraint, AppSettings.Trajectory.ConvRoundingPercentConstraint);
      SetUpNumeric(numericMaxAngularVelocity, AppSettings.Trajectory.ConvMaxAngularVelocity);
      SetUpNumeric(numericMaxVerticalSpeed, AppSettings.Trajectory.ConvMaxVerticalVelocity);
      SetUpNumeric(numericHeadingChangeThreshold, AppSettings.Trajectory.ConvHeadingChangeThreshold);
      SetUpNumeric(numericMaxAcceleration, AppSettings.Trajectory.ConvMaxAcceleration);

      // Whole seconds only, 0 to 3600. OnClickStart passes this value to the NMEA writer as an
      // int.
      numericStationaryPeriod.DecimalPlaces = 0;
      numericStationaryPeriod.Increment = 1;
      numericStationaryPeriod.Minimum = 0;
      numericStationaryPeriod.Maximum = 3600;
    }

    private void SetUpNumeric(NumericUpDown control, ParamDouble param)
    {
      // Copies the parameter's limits onto the control. This overrides the designer limits, such
      // as 0.1 to 100 on numericInterpol.
      control.Minimum = (decimal) param.MinValue;
      control.Maximum = (decimal) param.MaxValue;
    }

    private void InitToolTips()
    {
      GlobalToolTip.Add(buttonSrcPath, GsgUiTranslation.TrajConvSourceButtonTooltip());
      GlobalToolTip.Add(buttonDestPath, GsgUiTranslation.TrajConvFileDestinationButtonTooltip());

      GlobalToolTip.Add(checkBoxUseMaxSpeedChangeCheck,
                        GsgUiTranslation.TrajConvResamplingUseSpeedChangeCheckTooltip());

      // FormatLimits reads the ranges already set by SetNumericRanges, so tool tips must be built
      // after it.
      GlobalToolTip.Add(numericInterpol, AcToolTip.FormatLimits(numericInterpol, GsgUiTranslation.TrajConvTipUseInterpol()));
      GlobalToolTip.Add(numericAltitude, AcToolTip.FormatLimits(numericAltitude,GsgUiTranslation.AltitudeAboveEllipsoidDescr()));
      GlobalToolTip.Add(numericSpeed, AcToolTip.FormatLimits(numericSpeed));
      GlobalToolTip.Add(numericStationaryPeriod, AcToolTip.FormatLimits(numericStationaryPeriod));
      GlobalToolTip.Add(numericMaxAngularVelocity, AcToolTip.FormatLimits(numericMaxAngularVelocity, GsgUiTranslation.TrajConvSmoothingMaxAngularVelocityTooltip()));
      GlobalToolTip.Add(numericHeadingChangeThreshold, AcToolTip.FormatLimits(numericHeadingChangeThreshold, GsgUiTranslation.TrajConvSmoothingHeadingChangeThresholdTooltip()));
      GlobalToolTip.Add(numericMaxVerticalSpeed, AcToolTip.FormatLimits(numericMaxVerticalSpeed, GsgUiTranslation.TrajConvSmoothingMaxVerticalVelocityTooltip()));
      GlobalToolTip.Add(numericMaxAcceleration, AcToolTip.FormatLimits(numericMaxAcceleration, GsgUiTranslation.TrajConvSmoothingMaxAccelerationTooltip()));
      
      GlobalToolTip.Add(numericRoundingAbsoluteConstraint, AcToolTip.FormatLimits(numericRoundingAbsoluteConstraint));
      GlobalToolTip.Add(numericRoundingPercentConstraint, AcToolTip.FormatLimits(numericRoundingPercentConstraint));
    }

    #endregion

    #region Settings

    private void SettingsLoad()
    {
      // Clamps a stored index past the end to the last item. For example, a stored 5 becomes 2
      // with three presets.
      comboPresets.SelectedIndex = Math.Min(comboPresets.Items.Count - 1, AppSettings.Trajectory.ConvPreset.Value);
      checkBoxDownsamplingEnabled.Checked = AppSettings.Trajectory.ConvApplyDownsampler.Value;
      comboBoxDownsamplingErrorType.SelectedIndex = Math.Min(
          comboBoxDownsamplingErrorType.Items.Count - 1, AppSettings.Trajectory.ConvDownsamplerErrorMode.Value);
      // Numeric values are restored after the ranges are set. A stored value outside a range makes
      // the Value setter throw.
      numericUpDownMaxError.Value = (decimal) AppSettings.Trajectory.ConvDownsamplerErrorValue.Value;
      checkBoxUseMaxSpeedChangeCheck.Checked = AppSettings.Trajectory.ConvDownsamplerUseMaxSpeedChange.Value;
      numericMaxSpeedChange.Value = (decimal) AppSettings.Trajectory.ConvDownsamplerMaxSpeedChange.Value;

      checkBoxSmoothingEnabled.Checked = AppSettings.Trajectory.ConvApplySmoother.Value;
      numericRoundingAbsoluteConstraint.Value =
        (decimal) AppSettings.Trajectory.ConvRoundingAbsoluteConstraint.Value;
      numericRoundingPercentConstraint.Value =
          (decimal)AppSettings.Trajectory.ConvRoundingPercentConstraint.Value;
      numericMaxAngularVelocity.Value =
          (decimal) AppSettings.Trajectory.ConvMaxAngularVelocity.Value;
      numericMaxVerticalSpeed.Value =
          (decimal) AppSettings.Trajectory.ConvMaxVerticalVelocity.Value;
      numericHeadingChangeThreshold.Value =
          (decimal) AppSettings.Trajectory.ConvHeadingChangeThreshold.Value;
      numericMaxAcceleration.Value =
          (decimal)AppSettings.Trajectory.ConvMaxAcceleration.Value;
      checkBoxInterpolationEnabled.Checked = AppSettings.Trajectory.ConvApplyInterpolator.Value;
      numericInterpol.Value = (decimal) AppSettings.Trajectory.ConvInterpol.Value;

      numericSpeed.Value = (decimal) AppSettings.Trajectory.ConvSpeed.Value;
      numericAltitude.Value = (decimal) AppSettings.Trajectory.ConvAltitude.Value;

      checkBoxStationaryPeriod.Checked = AppSettings.Trajectory.ConvApplyStationaryPeriod.Value;
      numericStationaryPeriod.Value = (decimal) AppSettings.Trajectory.ConvStationaryPeriod.Value;
    }

    public void SettingsSave()
    {
      // Mirrors SettingsLoad field by field, so a new setting needs a line in both methods.
      AppSettings.Trajectory.ConvPreset.Value = comboPresets.SelectedIndex;

      AppSettings.Trajectory.ConvApplyDownsampler.Value = checkBoxDownsamplingEnabled.Checked;
      AppSettings.Trajectory.ConvDownsamplerErrorMode.Value = comboBoxDownsamplingErrorType.SelectedIndex;
      AppSettings.Trajectory.ConvDownsamplerErrorValue.Value = (double) numericUpDownMaxError.Value;
      AppSettings.Trajectory.ConvDownsamplerUseMaxSpeedChange.Value = checkBoxUseMaxSpeedChangeCheck.Checked;
      AppSettings.Trajectory.ConvDownsamplerMaxSpeedChange.Value = (double) numericMaxSpeedChange.Value;

      AppSettings.Trajectory.ConvApplySmoother.Value = checkBoxSmoothingEnabled.Checked;
      AppSettings.Trajectory.ConvRoundingAbsoluteConstraint.Value =
        (double) numericRoundingAbsoluteConstraint.Value;
      AppSettings.Trajectory.ConvRoundingPercentConstraint.Value =
        (double) numericRoundingPercentConstraint.Value;
      AppSettings.Trajectory.ConvMaxAngularVelocity.Value =
        (double) numericMaxAngularVelocity.Value;
      AppSettings.Trajectory.ConvMaxVerticalVelocity.Value =
        (double) numericMaxVerticalSpeed.Value;
      AppSettings.Trajectory.ConvHeadingChangeThreshold.Value =
        (double) numericHeadingChangeThreshold.Value;
      AppSettings.Trajectory.ConvMaxAcceleration.Value =
       (double)numericMaxAcceleration.Value;

      AppSettings.Trajectory.ConvApplyInterpolator.Value = checkBoxInterpolationEnabled.Checked;
      AppSettings.Trajectory.ConvInterpol.Value = (double) numericInterpol.Value;

      AppSettings.Trajectory.ConvStationaryPeriod.Value = (double) numericStationaryPeriod.Value;

      AppSettings.Trajectory.ConvSpeed.Value = (double)numericSpeed.Value;
      AppSettings.Trajectory.ConvAltitude.Value = (double)numericAltitude.Value;

      AppSettings.Trajectory.ConvApplyStationaryPeriod.Value = checkBoxStationaryPeriod.Checked;
    }

    #endregion

    private void OnCheckedChanged(object sender, EventArgs e)
    {
      // Every checkbox shares this handler, so any toggle re-derives the enabled state of all
      // dependent inputs.
      UpdateControlsEnableState(true);
    }

    #region Files and pathes

    private void OnClickPathSrc(object sender, EventArgs e)
    {
      // The dialog opens in the folder derived from the current source path text.
      var openFileDialog = new OpenFileDialog
                           {
                             Filter = GsgFileFilters.GetFilesFilterAllTrajectories(),
                             InitialDirectory = ScenFilesEnumerator.GetFilesRootDir(textBoxSrcPath.Text)
                           };

      if (openFileDialog.ShowDialog() != DialogResult.OK) return;


      SetSourceFile(openFileDialog.FileName);
    }

    private void OnClickPathDst(object sender, EventArgs e)
    {
      var sfd = new SaveFileDialog()
                {
                  Filter = GsgFileFilters.GetFilesFilterTrajectory(),
                  InitialDirectory = ScenFilesEnumerator.GetFilesRootDir(textBoxDstPath.Text)
                };

      if (sfd.ShowDialog() != DialogResult.OK) return;


      SetFileDestination(sfd.FileName);
    }

    private void OnClickEditorDst(object sender, EventArgs e)
    {
      SetEditorDestination();
    }

    private void SetSourceFile(string path)
    {
      var fileSource = new FileSource(path);

      // A file source gets default altitude 0 and speed 10 on its reader before it is handed to
      // the converter.
      fileSource.Reader.DefaultAltitude = 0;
      fileSource.Reader.DefaultSpeed = 10;
      SetSource(fileSource);
    }

    private void SetSource(ISource src)
    {
      _converter.Source = src;
      // The displayed text comes from the source's own name, not from the path that was picked.
      textBoxSrcPath.Text = _converter.Source != null ? _converter.Source.Name() : "";

      // The tool tip repeats the full name, which the read-only box may truncate.
      GlobalToolTip.Add(textBoxSrcPath, textBoxSrcPath.Text);

      UpdateControlsEnableState(true);
    }

    private void SetFileDestination(string path)
    {
      if (string.IsNullOrEmpty(path)) return;

      var fileDst = new FileDestination(path);
      // NMEA-only options are enabled only for NMEA targets. For example, a .gpx path disables the
      // stationary period panel and shows the explanation label.
      bool nmeaSpecific = !string.IsNullOrEmpty(path) &&
                          fileDst.GetFileTypeInfo().GetFileType() == FileType.Nmea;
      flowLayoutPanelNmea.Enabled = nmeaSpecific;
      labelStationayPeriodExplanation.Visible = !nmeaSpecific;

      textBoxDstPath.Text = path;
      GlobalToolTip.Add(textBoxDstPath, path);


      SetDestination(fileDst);
    }

    private void SetEditorDestination()
    {
      flowLayoutPanelNmea.Enabled = false;
      labelStationayPeriodExplanation.Visible = true;

      // The editor target is an in-memory destination with an empty name; OpenDestination later
      // hands its points to a new editor.
      var memoryDest = new MemoryDestination("");

      SetDestination(memoryDest);
    }

    private void SetDestination(IDestination dest)
    {
      _converter.Destination = dest;

      // Re-evaluates the Start button, which needs both a source and a destination.
      UpdateControlsEnableState(true);
    }

    #endregion

    #region Controls state

    private void UpdateControlsEnableState(CheckBox cb, Control ctrl, bool value)
    {
      // The dependent control is enabled only when the form is enabled and its checkbox is ticked.
      // For example, with enable true and checkBoxAlt cleared, numericAltitude is disabled. The
      // checkbox itself follows the form state only.
      ctrl.Enabled = value && cb.Checked;
      cb.Enabled = value;
    }

    private void UpdateControlsEnableState(bool enable)
    {
      tableLayoutPanelFiles.Enabled = enable;
      // The false state is used while a conversion runs, and shows the wait cursor.
      UseWaitCursor = !enable;

      bool memDst = _converter.Destination is MemoryDestination;


      // A caller-supplied source cannot be replaced, so the picker and its box are disabled.
      buttonSrcPath.Enabled = textBoxSrcPath.Enabled = externalSource == null;
      textBoxDstPath.Enabled = !memDst;

      UpdateControlsEnableState(checkBoxAlt, numericAltitude, enable);
      UpdateControlsEnableState(checkBoxSpeed, numericSpeed, enable);
      UpdateControlsEnableState(checkBoxStationaryPeriod, numericStationaryPeriod, enable);

      // numericMaxSpeedChange sits inside this panel, so it follows both the downsampling checkbox
      // and its own checkbox on the next line.
      UpdateControlsEnableState(checkBoxDownsamplingEnabled, tableLayoutPanelDownsampling, enable);
      UpdateControlsEnableState(checkBoxUseMaxSpeedChangeCheck, numericMaxSpeedChange, enable);

      UpdateControlsEnableState(checkBoxSmoothingEnabled, tableLayoutPanelSmoothingParams, enable);

      UpdateControlsEnableState(checkBoxInterpolationEnabled, tableLayoutPanelInterpolation, enable);

      // Start needs an idle form plus both ends set. Stop is enabled only while busy, which is the
      // reverse state.
      buttonStart.Enabled = enable && _converter.Destination != null && _converter.Source != null;
      buttonStop.Enabled = !enable;
    }
    #endregion

    private void OnControlEnter(object sender, EventArgs e)
    {
      // Selects the text of a numeric box so that typing replaces it.
      if (sender is NumericUpDown) AcNumericUpDown.SelectContent(sender);
    }

    private void OnClickStart(object sender, EventArgs e)
    {
      if (_converter.Destination == null) return;

      if (_converter.Destination is FileDestination)
      {
        var fileDst = (FileDestination)_converter.Destination;
        
        // The dynamic cast picks the SetUpWriter overload from the writer's runtime type: NMEA,
        // GPX, or the empty GisWptWriter fallback.
        SetUpWriter((dynamic) fileDst.FileWriter);
      }

      // The list is rebuilt on each start, so settings changed between runs take effect and
      // earlier transformers are not duplicated.
      _converter.TrajectoryTransformers.Clear();

      if (checkBoxDownsamplingEnabled.Checked)
      {
        double maxError = (double) numericUpDownMaxError.Value;

        // Null tells the downsampler to skip the speed change check.
        double? maxSpeedChange = checkBoxUseMaxSpeedChangeCheck.Checked
                                   ? (double?) numericMaxSpeedChange.Value
                                   : null;

        // If neither index 0 nor 1 is selected, no downsampler is added even though the tab is
        // enabled.
        if (comboBoxDownsamplingErrorType.SelectedIndex == 0)
        {
          _converter.TrajectoryTransformers.Add(
              new AbsoluteTrajectoryDownsampler(maxError, maxSpeedChange));
        }
        else if (comboBoxDownsamplingErrorType.SelectedIndex == 1)
        {
          _converter.TrajectoryTransformers.Add(
              new MeanSquaredTrajectoryDownsampler(maxError, maxSpeedChange));
        }
      }

      if (checkBoxSmoothingEnabled.Checked)
      {
        var smoother = new TrajectorySmoother();
        smoother.SegmentRoundingAbsoluteConstraint =
            (double) numericRoundingAbsoluteConstraint.Value;
        // The UI shows percent, while the smoother takes a fraction: 50 becomes 0.5.
        smoother.SegmentRoundingPercentConstraint =
          (double) numericRoundingPercentConstraint.Value / 100;
        // The UI value is in degrees and is converted to radians. For example, the vehicle
        // preset's 60 deg/s becomes about 1.047 rad/s.
        smoother.MaxAngularVelocity =
          (double) numericMaxAngularVelocity.Value * Math.PI / 180;
        smoother.MaxVerticalVelocity = (double) numericMaxVerticalSpeed.Value;
        // Also converted from degrees to radians: 5 degrees becomes about 0.0873.
        smoother.HeadingChangeThreshold =
          (double) numericHeadingChangeThreshold.Value * Math.PI / 180;
        smoother.MaxAbsoluteAcceleration = (double) numericMaxAcceleration.Value;
        _converter.TrajectoryTransformers.Add(smoother);
      }

      if (checkBoxInterpolationEnabled.Checked)
      {
        _converter.TrajectoryTransformers.Add(new GisInterpolator((double)numericInterpol.Value));
      }

      // The equalizer is added only when at least one value is forced. An unchecked value is
      // passed as null, which leaves that quantity as it is.
      if (checkBoxAlt.Checked || checkBoxSpeed.Checked)
      {
        var equalizer = new TrajectoryEqualizer
                           {
                             Altitude = checkBoxAlt.Checked ? (double?) numericAltitude.Value : null,
                             Speed = checkBoxSpeed.Checked ? (double?) numericSpeed.Value : null
                           };

        _converter.TrajectoryTransformers.Add(equalizer);
      }


      // The transformers are added in the order downsampler, smoother, interpolator, equalizer.
      _converter.Start();
    }

    private static GisGpxFormat GpxSaveFormatToGpxFormat(GpxFormat gpxSaveFormat)
    {
      // Both track versions map to one GIS format. Any format not listed throws
      // FormatException.
      if (gpxSaveFormat == GpxFormat.Route) return GisGpxFormat.Rte;
      if (gpxSaveFormat == GpxFormat.Track ||
          gpxSaveFormat == GpxFormat.Track10)
      {
        return GisGpxFormat.Trk;
      }

      if (gpxSaveFormat == GpxFormat.Waypoints)
      {
        return GisGpxFormat.Wpt;
      }

      #region Throw exception

      var builder = new StringBuilder();

      builder.AppendFormat("Unknown format {0}", gpxSaveFormat);

      #endregion

      throw new FormatException(builder.ToString());
    }

    private void SetUpWriter(GisNmeaWptWriter nmeaWriter)
    {
      // The GGA and RMC choices come from application settings; the stationary period comes from
      // the NMEA tab.
      nmeaWriter.WriteGgaMessages = AppSettings.Trajectory.NeedToWriteGga();
      nmeaWriter.WriteRmcMessages = AppSettings.Trajectory.NeedToWriteRmc();
      nmeaWriter.ApplyStationaryPeriod = checkBoxStationaryPeriod.Checked;
      nmeaWriter.StationaryPeriod = (int)numericStationaryPeriod.Value;
    }

    private void SetUpWriter(GisGpxWptWriter gpxWriter)
    {
      // The format is always a track at version 1.1, whatever the target GPX file held.
      gpxWriter.SetFormat(GpxSaveFormatToGpxFormat(GpxFormat.Track), GisGpxFormatVersion.Version11);
      // Dispatches again on the runtime type of the inner writer, so the 1.1 and 1.0 writers each
      // get their own setup.
      TuneUpGpxWriter((dynamic) gpxWriter.Writer());
    }

    private void SetUpWriter(GisWptWriter writer)
    {
    }

    private static void TuneUpGpxWriter(GisGpxWptWriter11 writer)
    {
      // The 1.1 writer also gets a URL and creator, then passes through the 1.0 setup so both
      // versions share the creator assignment.
      writer.Url = "https://www.galmerex.com";
      writer.Creator = AppInfo.GetAppProductName();
      TuneUpGpxWriter((GisGpxWptWriter10)writer);
    }

    private static void TuneUpGpxWriter(GisGpxWptWriter10 writer)
    {
      writer.Creator = AppInfo.GetAppProductName();

    }

    private void OnClickStop(object sender, EventArgs e)
    {
      // Only requests cancellation. The end event later reports it through IsCanceled.
      _converter.Cancel();
    }

    #region Converter

    /// <summary>
    /// In a worker thread.
    /// </summary>
    private void OnConvertBegin()
    {
      // Invoke blocks the worker until the UI has switched to the busy state.
      if (InvokeRequired) Invoke(new Action(OnConvertBegin));

      else
      {
        progressBar.Visible = true;

        UpdateControlsEnableState(false);
      }
    }

    /// <summary>
    /// In a worker thread.
    /// </summary>
    private void OnConvertEnd(Exception e)
    {
      if (InvokeRequired)
      {
        // Marshals the result onto the UI thread, carrying any exception from the run.
        Invoke(new Action<Exception>(OnConvertEnd), e);
      }
      else
      {
        // Fills the bar before the message box so the run looks complete while the box is shown.
        progressBar.Value = progressBar.Maximum;

        if (e != null)
        {
          MsgBox.Error(this, e);
        }

        else if (_converter.IsCanceled())
        {
          MsgBox.Show(this,
                      GsgUiTranslation.MsgTextOperationCancelled(), GsgUiTranslation.TrajConverter(),
                      MessageBoxIcon.Exclamation);
        }

        else
        {
          // Exceeding the epoch limit only changes the message to a warning. The result is still
          // opened and the form closed below.
          if (_converter.Destination.PointsCount > AppSettings.Trajectory.MaxEpochs.Value)
          {
            string msg =
                string.Format(GsgUiTranslation.ErrMaximumEpochsNumberReached(),
                              _converter.Destination.PointsCount,
                              AppSettings.Trajectory.MaxEpochs.Value);

            MsgBox.Show(this,
                        msg,
                        GsgUiTranslation.TrajConverter(),
                        MessageBoxIcon.Exclamation);
          }
          else
          {
            MsgBox.Show(this,
                        GsgUiTranslation.MsgTextOperationComplete(),
                        GsgUiTranslation.TrajConverter(),
                        MessageBoxIcon.Asterisk);
          }

          // The dynamic argument selects the FileDestination or MemoryDestination overload of
          // OpenDestination at runtime.
          OpenDestination(_converter.Destination as dynamic);
          Close();
        }

        // Resets the progress bar and re-enables the controls for the next run.
        progressBar.Value = progressBar.Minimum;

        progressBar.Visible = false;

        UpdateControlsEnableState(true);
      }

    }


    private void OpenDestination(FileDestination destination)
    {
      // The action is recognised by its translated text. Only the file-only action skips opening
      // the written file.
      if (comboBoxAction.SelectedItem.ToString() !=
          GsgUiTranslation.TrajConvOutputToFile())
      {
        GsgUiServices.OpenFile(destination.FilePath());
      }
    }
    private void OpenDestination(MemoryDestination destination)
    {
      FormGMapsTrajectoryEditor editor = GsgUiServices.OpenTrajectoryEditor();

      // The points are passed on only when the editor could be opened.
      if (editor != null) editor.Open(destination.Points);
    }

    #endregion

    private void OnButtonApplyPresets(object sender, EventArgs e)
    {
      // Each assignment fires OnCheckedChanged, so the enabled state refreshes as the preset is
      // applied.
      checkBoxDownsamplingEnabled.Checked = true;
      checkBoxSmoothingEnabled.Checked = true;
      checkBoxInterpolationEnabled.Checked = true;
      checkBoxStationaryPeriod.Checked = true;

      checkBoxAlt.Checked = false;
      checkBoxSpeed.Checked = false;

      checkBoxUseMaxSpeedChangeCheck.Checked = true;
      comboBoxDownsamplingErrorType.SelectedIndex = 0;
      numericInterpol.Value = (decimal) AppSettings.Trajectory.ConvInterpol.DefValue;
      numericStationaryPeriod.Value = (decimal) AppSettings.Trajectory.ConvStationaryPeriod.DefValue;

      numericUpDownMaxError.Value = (decimal) AppSettings.Trajectory.ConvDownsamplerErrorValue.DefValue;
      numericMaxSpeedChange.Value = (decimal) AppSettings.Trajectory.ConvDownsamplerMaxSpeedChange.DefValue;

      comboBoxDownsamplingErrorType.SelectedIndex = 0;

      // Only the smoothing limits differ per object type. For example, Aircraft sets 1 deg/s
      // angular velocity, which becomes about 0.01745 rad/s at start.
      switch (comboPresets.SelectedIndex)
      {
        case (int) ObjectType.Vehicle:
          numericRoundingAbsoluteConstraint.Value = 10;
          numericRoundingPercentConstraint.Value = 50;
          numericMaxAngularVelocity.Value = 60;
          numericMaxVerticalSpeed.Value = 10;
          numericHeadingChangeThreshold.Value = 5;
          numericMaxAcceleration.Value = 2;
          break;

        case (int) ObjectType.Aircraft:
          numericRoundingAbsoluteConstraint.Value = 10000;
          numericRoundingPercentConstraint.Value = 50;
          numericMaxAngularVelocity.Value = 1;
          numericMaxVerticalSpeed.Value = 100;
          numericHeadingChangeThreshold.Value = 5;
          numericMaxAcceleration.Value = (decimal)2.5;
          break;

        case (int) ObjectType.Ship:
          numericRoundingAbsoluteConstraint.Value = 1000;
          numericRoundingPercentConstraint.Value = 50;
          numericMaxAngularVelocity.Value = (decimal) 0.5;
          numericMaxVerticalSpeed.Value = 10;
          numericHeadingChangeThreshold.Value = 5;
          numericMaxAcceleration.Value = (decimal)0.1;
          break;
      }
    }

    private void OnBtnHelp(object sender, EventArgs e)
    {
      GsgUiServices.ShowHelp(this);
    }

    private void OnComboBoxActionSelectedIndexChanged(object sender, EventArgs e)
    {
      // Index 0 is the editor target; the path controls are hidden because they do not apply to
      // it.
      if (comboBoxAction.SelectedIndex == 0) // edit
      {
        textBoxDstPath.Visible = false;
        buttonDestPath.Visible = false;
        
        SetEditorDestination();
      }
      else
      {
        textBoxDstPath.Visible = true;
        buttonDestPath.Visible = true;

        // Switching back to a file action reuses the last chosen path, re-checking it for NMEA.
        if (!string.IsNullOrEmpty(textBoxDstPath.Text))
        {
          SetFileDestination(textBoxDstPath.Text);
        }
        else
        {
          // With no path yet there is no destination, which keeps Start disabled until one is
          // picked.
          _converter.Destination = null;
          UpdateControlsEnableState(true);
        }
      }
    }
  }
}
