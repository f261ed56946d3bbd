/*
 * Configures and runs a suite of GNSS receiver tests for either the ECall or the UNR114 standard,
 * using a GSG unit and a receiver reached over an NMEA link. The nested parameters class builds
 * the settings panel, keeps the editable state of dependent options in step with the checkboxes,
 * persists values in app settings and turns them into an ECallConfig. Pressing Start validates the
 * receiver and directory choices and hands a connection config to an ECallManager, which then
 * drives the form through events. Log records go to an HTML log view, satellites go to two sky
 * views, and position error updates go into a shared PositionErrorSituation whose events refresh
 * the live charts. User stop, completion and errors all end in Stop, which can also write the HTML
 * log as a report file named after the run's timestamp id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TalriTiaAppControls.Controls;
using TalriTiaAppControls.Forms;
using TalriTiaAppControls.General;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Application;
using TalriTiaAppUtilities.ComPort;
using TalriTiaAppUtilities.Units;
using TalriTiaNmea.Services.Messages;
using WelleVia.Editors.Trajectory.GoogleMaps;
using WelleVia.Remote.ECall;
using WelleVia.Remote.Receiver;
using WelleVia.Utils.Settings;
using GsgUi.Common;
using GsgUi.Editors.Trajectory.Charts;
using GsgUi.Properties;
using GsgUi.Remote.Common;
using GsgUi.Remote.Connections;
using GsgUi.Remote.Receiver;
using GsgUi.Translation;
using GsgUi.Utils;
using GsgUi.Utils.Settings;
using Application = System.Windows.Forms.Application;

namespace GsgUi.Remote.ECall
{
    /// <summary>
    /// Each instance is bound to one standard for its lifetime. That standard selects the label
    /// texts, whether the GLONASS-only option exists, which settings group is used, whether whisker
    /// boxes are drawn, and the procedure name shown in the title and log.
    /// </summary>
    public class ECallTestEditor : FormBase
    {
        #region nested types

        /// <summary>
        /// Creates every parameter control in its constructor, in the order they appear on the
        /// panel. It overrides the load, save and update hooks of TupleControlConfigurator.
        /// GetTestsConfig reads the controls when a run is started.
        /// </summary>
        private class ECallTestParamsUi : TupleControlConfigurator
        {
            #region nested types

            // Internal helper

            /// <summary>Enumerator of labels with language dependent values.</summary>
            private enum Labels
            {
                /// <summary>
                /// Each value is a key into the label dictionary built in the constructor. Only the
                /// texts differ between standards; the controls they label are the same apart from
                /// the GLONASS-only checkbox.
                /// </summary>
                PositionAccuracyStaticTitle,
                PositionAccuracyStaticCombinedTest,
                /// <summary>
                /// Only the UNR114 branch adds a text for this key. Its lookup in the constructor
                /// sits behind the same standard check, so the ECall dictionary never needs it.
                /// </summary>
                PositionAccuracyStaticGlonassOnlyTest,
                PositionAccuracyStaticGalileoOnlyTest,
                PositionAccuracyStaticGpsOnlyTest,
                PositionAccuracyStaticExcludeNmeaChecks,
                PositionAccuracyStaticReceiverNeedsGpsFix,
                PositionAccuracyDynamicNormalTitle,
                PositionAccuracyDynamicNormalTest,
                PositionAccuracyDynamicUrbanTitle,
                PositionAccuracyDynamicUrbanTest,
                ColdStartTtfTitle,
                ColdStartTtfM130DbTest,
                ColdStartTtfM140DbTest,
                ReAcqTitle,
                ReAcqTest,
                ReAcqWaitForSolution,
                SensitivityTitle,
                SensitivityTest,
                SensitivityPauseAfterFirstSolution,
                SensitivityTimeToMonitorForSolutionAvailable,
                SensitivityDelayBeforeAntennaDisconnection
            }

            #endregion

            /// <summary>
            /// All tagged controls are readonly fields, so each must be assigned in the
            /// constructor. The constructor assigns every one of them except the GLONASS-only
            /// checkbox, which it creates only for UNR114.
            /// </summary>
            [UiConfigParam] public readonly ConnectionSelectionLineControlLogic ConnectionSelectionLogic;
            [UiConfigParam] public readonly NumericCtrl ExternalAttenuation;
            [UiConfigParam] public readonly ReceiverSelectionLogic ReceiverSelectionLogic;
            [UiConfigParam("ReceiverPortSelectionLogic")] public readonly ComPortSelectionLogic LegacyReceiverPortSelectionLogic;
            [UiConfigParam] public readonly CheckBox TestECallStatic;
            [UiConfigParam] public readonly CheckBox TestECallStaticGal;
            [UiConfigParam] public readonly CheckBox TestECallStaticGps;
            /// <summary>
            /// Stays null for the ECall standard, so every reader of this field goes through a null
            /// check.
            /// </summary>
            [UiConfigParam] public readonly CheckBox TestECallStaticGlonass;
            [UiConfigParam] public readonly CheckBox TestECallPositionAccuracyOverrideDefaults;
            [UiConfigParam] public readonly TimeSpanCtrl TestECallPositionAccuracyScenarioDuration;
            [UiConfigParam] public readonly CheckBox TestECallExcludeNmeaChecks;
            [UiConfigParam] public readonly CheckBox TestECallPositionAccuracyFirstFixWithGpsRequired;
            [UiConfigParam] public readonly TimeSpanCtrl TestECallPositionAccuracyDropPositionsAfterFirstFix;
            [UiConfigParam] public readonly TimeSpanCtrl TestECallPositionAccuracyAllowMissingNmeaAfterFirstFix;
            [UiConfigParam] public readonly CheckBox TestECallDynamicNormal;
            [UiConfigParam] public readonly CheckBox TestECallDynamicUrbanCanyon;
            [UiConfigParam] public readonly CheckBox TestECallTtffOverrideDefaults;
            [UiConfigParam] public readonly NumericCtrl TestECallTtffIterationsCount;
            [UiConfigParam] public readonly CheckBox TestECallTtffM130Dbm;
            [UiConfigParam] public readonly CheckBox TestECallTtffM140Dbm;
            [UiConfigParam] public readonly CheckBox TestECallReAcqEnabled;
            [UiConfigParam] public readonly CheckBox TestECallReAcqOverrideDefaults;
            [UiConfigParam] public readonly NumericCtrl TestECallReAcqIterationsCount;
            [UiConfigParam] public readonly TimeSpanCtrl TestECallReAcqTimeToWaitForSolution;
            [UiConfigParam] public readonly CheckBox TestECallSensitivityEnabled;
            [UiConfigParam] public readonly CheckBox TestECallSensitivityOverrideDefault;
            [UiConfigParam] public readonly TimeSpanCtrl TestECallSensitivityTimeToWaitBeforeInitialPowerDown;
            [UiConfigParam] public readonly TimeSpanCtrl TestECallSensitivityTimeToMonitorForSolutionAvailable;
            [UiConfigParam] public readonly TimeSpanCtrl TestECallSensitivityTimeToWaitBeforeAntennaDisconnection;
            [UiConfigParam] public readonly CheckBox OptionLogPositionErrors;
            [UiConfigParam] public readonly CheckBox TestECallWriteNmeaLogs;
            [UiConfigParam] public readonly CheckBox TestECallWriteRawReceiverData;
            [UiConfigParam] public readonly DirectorySelectionLineLogic TestECallDataLogDirectory;
            /// <summary>
            /// Its group name depends on the standard. The constructor registers the controls with
            /// it last, and OnLoadUi and OnSaveUi load and save it.
            /// </summary>
            private readonly UiSettingsGroupWrapper uiSettingsGroupWrapper;
            private readonly ECallStandard standard;

            #region interface

            /// <summary>
            /// Throws NotSupportedException for any standard other than ECall or UNR114, before any
            /// control is added. Every PushIndent below is matched by a PopIndent, and this nesting
            /// sets the visual grouping of the panel.
            /// </summary>
            public ECallTestParamsUi(FieldTupleControl fieldTupleControl, ECallStandard standard)
                : base(fieldTupleControl)
            {
                this.standard = standard;

                // ECall uses the group name ECallTestEditor and UNR114 appends URN144, so the two
                // standards keep separate saved parameter values.
                string settingsGroupName = "ECallTestEditor";
                if (standard == ECallStandard.UNR114)
                    settingsGroupName += "URN144";
                uiSettingsGroupWrapper = new UiSettingsGroupWrapper(settingsGroupName);
                // Every key looked up later must be added here for the chosen standard. A missing
                // key would make the indexer throw KeyNotFoundException while the panel is being
                // built.
                Dictionary<Labels, string> labels = new Dictionary<Labels, string>();
                if (standard == ECallStandard.ECall)
                {
                    labels.Add(Labels.PositionAccuracyStaticTitle, "Assessment of positioning accuracy in autonomous static mode (2.2.2)");
                    labels.Add(Labels.PositionAccuracyStaticCombinedTest, "Static GPS/Galileo/SBAS (2.2.2 + 2.2.1)");
                    labels.Add(Labels.PositionAccuracyStaticGalileoOnlyTest, "Static Galileo (2.2.2.15)");
                    labels.Add(Labels.PositionAccuracyStaticGpsOnlyTest, "Static GPS (2.2.2.16)");
                    labels.Add(Labels.PositionAccuracyStaticExcludeNmeaChecks, "Exclude NMEA tests (2.2.1) from static combined test (2.2.2)");
                    labels.Add(Labels.PositionAccuracyStaticReceiverNeedsGpsFix, "Receiver needs GPS fix to use Galileo");
                    labels.Add(Labels.PositionAccuracyDynamicNormalTitle, "Assessment of positioning accuracy in autonomous dynamic mode (2.2.3)");
                    labels.Add(Labels.PositionAccuracyDynamicNormalTest, "Dynamic (2.2.3)");
                    labels.Add(Labels.PositionAccuracyDynamicUrbanTitle, "Movement in shadow areas, areas of intermittent reception of navigation signals and urban canyons (2.2.4)");
                    labels.Add(Labels.PositionAccuracyDynamicUrbanTest, "Dynamic (2.2.4)");
                    labels.Add(Labels.ColdStartTtfTitle, "Cold start time to first fix test (2.2.5)");
                    labels.Add(Labels.ColdStartTtfM130DbTest, "Time to first fix, -130 dBm (2.2.5.3)");
                    labels.Add(Labels.ColdStartTtfM140DbTest, "Time to first fix, -140 dBm (2.2.5.8)");
                    labels.Add(Labels.ReAcqTitle, "Test of re-acquisition time of tracking signals after block out of 60 seconds (2.2.6)");
                    labels.Add(Labels.ReAcqTest, "Re-acquisition test (2.2.6)");
                    labels.Add(Labels.ReAcqWaitForSolution, "Time to wait for solution (2.2.6.3)");
                    labels.Add(Labels.SensitivityTitle, "Test of GNSS receiver sensitivity in cold start mode, tracking mode, and re-acquisition scenario (2.2.7)");
                    labels.Add(Labels.SensitivityTest, "Sensitivity test (2.2.7)");
                    labels.Add(Labels.SensitivityPauseAfterFirstSolution, "Pause after first solution (between 2.2.7.7 && 2.2.7.8)");
                    labels.Add(Labels.SensitivityTimeToMonitorForSolutionAvailable, "Time to monitor for solution availability (2.2.7.9)");
                    labels.Add(Labels.SensitivityDelayBeforeAntennaDisconnection, "Delay before antenna disconnection (before 2.2.7.11)");
                }
                else if (standard == ECallStandard.UNR114)
                {
                    labels.Add(Labels.PositionAccuracyStaticTitle, "Assessment of positioning accuracy in autonomous static mode (2.2)");
                    labels.Add(Labels.PositionAccuracyStaticCombinedTest, "Static GPS/Galileo/GLONASS/SBAS (2.2 + 2.1)");
                    labels.Add(Labels.PositionAccuracyStaticGlonassOnlyTest, "Static GLONASS (2.2.11)");
                    labels.Add(Labels.PositionAccuracyStaticGalileoOnlyTest, "Static Galileo (2.2.13)");
                    labels.Add(Labels.PositionAccuracyStaticGpsOnlyTest, "Static GPS (2.2.12)");
                    labels.Add(Labels.PositionAccuracyStaticExcludeNmeaChecks, "Exclude NMEA tests (2.1) from static combined test (2.2)");
                    labels.Add(Labels.PositionAccuracyStaticReceiverNeedsGpsFix, "Receiver needs GPS fix to use Galileo or GLONASS");
                    labels.Add(Labels.PositionAccuracyDynamicNormalTitle, "Assessment of positioning accuracy in autonomous dynamic mode (2.3)");
                    labels.Add(Labels.PositionAccuracyDynamicNormalTest, "Dynamic (2.3)");
                    labels.Add(Labels.PositionAccuracyDynamicUrbanTitle, "Movement in shadow areas, areas of intermittent reception of navigation signals and urban canyons (2.4)");
                    labels.Add(Labels.PositionAccuracyDynamicUrbanTest, "Dynamic (2.4)");
                    labels.Add(Labels.ColdStartTtfTitle, "Cold start time to first fix test (2.5)");
                    labels.Add(Labels.ColdStartTtfM130DbTest, "Time to first fix, -130 dBm (2.5.3)");
                    labels.Add(Labels.ColdStartTtfM140DbTest, "Time to first fix, -140 dBm (2.5.8)");
                    labels.Add(Labels.ReAcqTitle, "Test of re-acquisition time of tracking signals after block out of 60 seconds (2.6)");
                    labels.Add(Labels.ReAcqTest, "Re-acquisition test (2.6)");
                    labels.Add(Labels.ReAcqWaitForSolution, "Time to wait for solution (2.6.3)");
                    labels.Add(Labels.SensitivityTitle, "Test of GNSS receiver sensitivity in cold start mode, tracking mode, and re-acquisition scenario (2.7)");
                    labels.Add(Labels.SensitivityTest, "Sensitivity test (2.7)");
                    labels.Add(Labels.SensitivityPauseAfterFirstSolution, "Pause after first solution (between 2.7.7 && 2.7.8)");
                    labels.Add(Labels.SensitivityTimeToMonitorForSolutionAvailable, "Time to monitor for solution availability (2.7.9)");
                    labels.Add(Labels.SensitivityDelayBeforeAntennaDisconnection, "Delay before antenna disconnection (before 2.7.11)");
                }
                else
                {
                    throw new NotSupportedException();
                }

                // The scenario duration values are passed in seconds: 780 (13 minutes), 60 (1
                // minute) and 3600 (1 hour).
                ValueDescription scenarioDurationDesc = new ValueDescription(UnitsOfMeasure.Time,
                    TimeSpan.FromMinutes(13).TotalSeconds,
                    TimeSpan.FromMinutes(1).TotalSeconds, TimeSpan.FromHours(1).TotalSeconds, 1, true, true);

                // The hosting tab page has AutoScroll enabled in InitializeComponent, so the page
                // provides scrolling instead of this control.
                fieldTupleControl.EmbeddedScrollsEnabled = false;

                fieldTupleControl.AddTitle("GSG:", null);
                fieldTupleControl.PushIndent();
                ConnectionSelectionLogic = ConnectionSelectionLineControlLogic.CreateInFieldTupleControl(fieldTupleControl, "Connection");
                // Changes to this selector call the base OnChanged, as do the receiver, COM port
                // and data directory selectors below.
                ConnectionSelectionLogic.SelectionChanged += OnChanged;

                // The attenuation is in decibels, with values 1.1, 0 and 60 passed to the
                // description. The start handler copies it into the connection config through
                // GetExternalAttenuation.
                ExternalAttenuation = AddNumeric("External (RF cable) attenuation",
                    new ValueDescription(UnitsOfMeasure.Decibel, 1.1, 0, 60, 1, true, true));
                fieldTupleControl.PopIndent();

                fieldTupleControl.AddTitle("Receiver:", null);
                fieldTupleControl.PushIndent();
                ReceiverSelectionLogic = ReceiverSelectionLogic.CreateInFieldTupleControl(fieldTupleControl, "Receiver", null);
                ReceiverSelectionLogic.Changed += OnChanged;

                // This COM port selector is the manual fallback. OnUpdateUi enables it and shows
                // its row only while the receiver selector has "other" selected, and the start
                // handler reads it only in that case.
                LegacyReceiverPortSelectionLogic = ComPortSelectionLogic.CreateInFieldTupleControl(fieldTupleControl, "COM port", null);
                LegacyReceiverPortSelectionLogic.Changed += OnChanged;
                fieldTupleControl.PopIndent();

                // The same "Override defaults" text is used for the four override checkboxes. Each
                // checkbox gates its own group of value controls in OnUpdateUi and in
                // GetTestsConfig.
                var overrideDefaultsString = "Override defaults";
                var scenarioDurationString = "Scenarios duration";
                fieldTupleControl.AddTitle("Position accuracy tests", null);
                fieldTupleControl.PushIndent();

                fieldTupleControl.AddTitle(labels[Labels.PositionAccuracyStaticTitle], null);
                fieldTupleControl.PushIndent();
                TestECallStatic = AddCheckBox(labels[Labels.PositionAccuracyStaticCombinedTest]);
                // The GLONASS-only test exists only for UNR114. For ECall the field stays null,
                // and no row is added for it.
                if (standard == ECallStandard.UNR114)
                    TestECallStaticGlonass = AddCheckBox(labels[Labels.PositionAccuracyStaticGlonassOnlyTest]);
                TestECallStaticGal = AddCheckBox(labels[Labels.PositionAccuracyStaticGalileoOnlyTest]);
                TestECallStaticGps = AddCheckBox(labels[Labels.PositionAccuracyStaticGpsOnlyTest]);
                fieldTupleControl.PopIndent();

                fieldTupleControl.AddTitle(labels[Labels.PositionAccuracyDynamicNormalTitle], null);
                fieldTupleControl.PushIndent();
                TestECallDynamicNormal = AddCheckBox(labels[Labels.PositionAccuracyDynamicNormalTest]);
                fieldTupleControl.PopIndent();
                fieldTupleControl.AddTitle(labels[Labels.PositionAccuracyDynamicUrbanTitle], null);
                fieldTupleControl.PushIndent();
                TestECallDynamicUrbanCanyon = AddCheckBox(labels[Labels.PositionAccuracyDynamicUrbanTest]);
                fieldTupleControl.PopIndent();

                // Both "after first fix" spans share one description, with the values 0, 0 and 30
                // seconds passed.
                ValueDescription waitTimeCtrlDescr = new ValueDescription(UnitsOfMeasure.Time, 0.0, 0.0, 30.0, 1, true, true);

                // These controls feed the static test config and both dynamic test configs. The
                // NMEA exclusion and GPS-first-fix options are the exception: they go to the
                // static config only.
                fieldTupleControl.AddTitle("Override defaults for position accuracy tests", null);
                fieldTupleControl.PushIndent();
                TestECallPositionAccuracyOverrideDefaults = AddCheckBox(overrideDefaultsString);
                TestECallPositionAccuracyScenarioDuration = AddTimeSpan(scenarioDurationString, scenarioDurationDesc);
                TestECallPositionAccuracyScenarioDuration.DisplayMode = TimeSpanCtrl.Mode.HourMinuteSecond100Ms;
                TestECallExcludeNmeaChecks = AddCheckBox(labels[Labels.PositionAccuracyStaticExcludeNmeaChecks]);
                TestECallPositionAccuracyFirstFixWithGpsRequired = AddCheckBox(labels[Labels.PositionAccuracyStaticReceiverNeedsGpsFix]);
                TestECallPositionAccuracyDropPositionsAfterFirstFix = AddTimeSpan("Wait this time after first fix to ignore inaccurate position solutions", waitTimeCtrlDescr);
                TestECallPositionAccuracyAllowMissingNmeaAfterFirstFix = AddTimeSpan("Ingore missing NMEA messages during this time after first fix", waitTimeCtrlDescr);
                fieldTupleControl.PopIndent();
                // The two pops close the override block and the enclosing "Position accuracy
                // tests" block opened before the static title.
                fieldTupleControl.PopIndent();

                fieldTupleControl.AddTitle(labels[Labels.ColdStartTtfTitle], null);
                fieldTupleControl.PushIndent();
                TestECallTtffM130Dbm = AddCheckBox(labels[Labels.ColdStartTtfM130DbTest]);
                TestECallTtffM140Dbm = AddCheckBox(labels[Labels.ColdStartTtfM140DbTest]);
                TestECallTtffOverrideDefaults = AddCheckBox(overrideDefaultsString);
                fieldTupleControl.PushIndent();
                // The iteration count is unitless, with values 10, 1 and 1000 and zero decimals
                // passed. GetTestsConfig casts the double to int.
                TestECallTtffIterationsCount = AddNumeric("Iterations",
                    new ValueDescription(UnitsOfMeasure.None, 10, 1, 1000, 0, true, true));
                fieldTupleControl.PopIndent();
                fieldTupleControl.PopIndent();


                fieldTupleControl.AddTitle(labels[Labels.ReAcqTitle], null);
                fieldTupleControl.PushIndent();
                TestECallReAcqEnabled = AddCheckBox(labels[Labels.ReAcqTest]);
                TestECallReAcqOverrideDefaults = AddCheckBox(overrideDefaultsString);
                fieldTupleControl.PushIndent();
                TestECallReAcqIterationsCount = AddNumeric("Iterations",
                    new ValueDescription(UnitsOfMeasure.None, 10, 1, 1000, 0, true, true));
                // The wait time is passed in seconds: 900 (15 minutes), 0 and 1200 (20 minutes).
                ValueDescription reacqTimeDesc = new ValueDescription(UnitsOfMeasure.Time,
                    TimeSpan.FromMinutes(15).TotalSeconds,
                    TimeSpan.Zero.TotalSeconds, TimeSpan.FromMinutes(20).TotalSeconds, 1, true, true);
                TestECallReAcqTimeToWaitForSolution = AddTimeSpan(labels[Labels.ReAcqWaitForSolution], reacqTimeDesc);
                fieldTupleControl.PopIndent();
                fieldTupleControl.PopIndent();

                fieldTupleControl.AddTitle(labels[Labels.SensitivityTitle], null);
                fieldTupleControl.PushIndent();
                TestECallSensitivityEnabled = AddCheckBox(labels[Labels.SensitivityTest]);
                TestECallSensitivityOverrideDefault = AddCheckBox(overrideDefaultsString);
                fieldTupleControl.PushIndent();

                // The sensitivity spans are passed in seconds. The pause uses 20, 0 and 3600, the
                // monitor time uses 600, 0 and 600, and the delay before antenna disconnection
                // uses 20, 0 and 300.
                var pauseOptionsDesc = new ValueDescription(UnitsOfMeasure.Time, TimeSpan.FromSeconds(20).TotalSeconds,
                    TimeSpan.Zero.TotalSeconds, TimeSpan.FromHours(1).TotalSeconds, 1, true, true);
                var tickOptionsDesc = new ValueDescription(UnitsOfMeasure.Time, TimeSpan.FromSeconds(600).TotalSeconds,
                    TimeSpan.Zero.TotalSeconds, TimeSpan.FromSeconds(600).TotalSeconds, 1, true, true);
                var delayOptionsDesc = new ValueDescription(UnitsOfMeasure.Time, TimeSpan.FromSeconds(20).TotalSeconds,
                    TimeSpan.Zero.TotalSeconds, TimeSpan.FromMinutes(5).TotalSeconds, 1, true, true);
                TestECallSensitivityTimeToWaitBeforeInitialPowerDown =
                    AddTimeSpan(labels[Labels.SensitivityPauseAfterFirstSolution], pauseOptionsDesc);
                TestECallSensitivityTimeToMonitorForSolutionAvailable =
                    AddTimeSpan(labels[Labels.SensitivityTimeToMonitorForSolutionAvailable], tickOptionsDesc);
                TestECallSensitivityTimeToWaitBeforeAntennaDisconnection =
                    AddTimeSpan(labels[Labels.SensitivityDelayBeforeAntennaDisconnection], delayOptionsDesc);
                fieldTupleControl.PopIndent();
                fieldTupleControl.PopIndent();

                fieldTupleControl.AddTitle("Additional options", null);
                fieldTupleControl.PushIndent();
                OptionLogPositionErrors = AddCheckBox("Print position errors in position accuracy tests");
                // OnUpdateUi enables the raw-output checkbox and the directory selector only while
                // this box is checked. GetTestsConfig fills the log folder and file id only when
                // it is checked.
                TestECallWriteNmeaLogs = AddCheckBox("Save all NMEA and reports");
                TestECallWriteRawReceiverData = AddCheckBox("Additionally save receiver raw output");
                TestECallDataLogDirectory = DirectorySelectionLineLogic.CreateInFieldTupleControl(fieldTupleControl, "Data files directory");
                TestECallDataLogDirectory.SelectionChanged += OnChanged;
                fieldTupleControl.PopIndent();

                // This runs after every control field has been assigned, because it is handed the
                // whole configurator.
                uiSettingsGroupWrapper.AddControlSettingsAutomatically(this);
            }

            /// <summary>
            /// The value is in decibels, as set by the control's description.
            /// </summary>
            public double GetExternalAttenuation()
            {
                return ExternalAttenuation.DoubleValue;
            }

            /// <summary>
            /// Builds a new ECallConfig from the current control states on every call. Enable flags
            /// are always copied. Override values are copied only when the matching override
            /// checkbox is checked; otherwise the sub-configs keep the values they were constructed
            /// with. The code reads Checked on the override boxes directly, so a box that
            /// OnUpdateUi disabled still counts if it is checked.
            /// </summary>
            public ECallConfig GetTestsConfig()
            {
                var staticConfig = new ECallConfig.ECallStaticConfig();
                staticConfig.CombinedEnabled = TestECallStatic.Checked;
                staticConfig.GalileoOnlyEnabled = TestECallStaticGal.Checked;
                staticConfig.GpsOnlyEnabled = TestECallStaticGps.Checked;
                // For ECall the checkbox is null, so GLONASS-only is reported as disabled.
                staticConfig.GlonassOnlyEnabled = TestECallStaticGlonass?.Checked ?? false;

                var normalCasesConfig = new ECallConfig.DynamicCasesConfig();
                var urbanCasesConfig = new ECallConfig.DynamicCasesConfig();
                normalCasesConfig.Enabled = TestECallDynamicNormal.Checked;
                urbanCasesConfig.Enabled = TestECallDynamicUrbanCanyon.Checked;

                // One checkbox fans out to the static, dynamic normal and urban canyon configs.
                // The scenario duration and both after-first-fix spans are copied to all three.
                if (TestECallPositionAccuracyOverrideDefaults.Checked)
                {
                    staticConfig.Overrides.ScenarioDurationOverriden = TestECallPositionAccuracyScenarioDuration.Interval;
                    staticConfig.Overrides.ExcludeNmeaChecksFromCombinedTest = TestECallExcludeNmeaChecks.Checked;
                    staticConfig.Overrides.FirstFixWithGpsRequired = TestECallPositionAccuracyFirstFixWithGpsRequired.Checked;
                    staticConfig.Overrides.DropPositionsAfterFirstFixDuration = TestECallPositionAccuracyDropPositionsAfterFirstFix.Interval;
                    staticConfig.Overrides.NmeaNonCriticalMissingInterval = TestECallPositionAccuracyAllowMissingNmeaAfterFirstFix.Interval;

                    normalCasesConfig.Overrides.ScenarioDurationOverriden = TestECallPositionAccuracyScenarioDuration.Interval;
                    normalCasesConfig.Overrides.DropPositionsAfterFirstFixDuration = TestECallPositionAccuracyDropPositionsAfterFirstFix.Interval;
                    normalCasesConfig.Overrides.NmeaNonCriticalMissingInterval = TestECallPositionAccuracyAllowMissingNmeaAfterFirstFix.Interval;

                    urbanCasesConfig.Overrides.ScenarioDurationOverriden = TestECallPositionAccuracyScenarioDuration.Interval;
                    urbanCasesConfig.Overrides.DropPositionsAfterFirstFixDuration = TestECallPositionAccuracyDropPositionsAfterFirstFix.Interval;
                    urbanCasesConfig.Overrides.NmeaNonCriticalMissingInterval = TestECallPositionAccuracyAllowMissingNmeaAfterFirstFix.Interval;
                }

                var ttffConfig = new ECallConfig.TimeToFirstFixCasesConfig();
                if (TestECallTtffOverrideDefaults.Checked)
                {
                    // The cast truncates, so 10.0 becomes 10. The control is set to zero decimals,
                    // so no fraction is expected.
                    ttffConfig.Iterations = (int)(TestECallTtffIterationsCount.DoubleValue);
                }
                ttffConfig.Minus130DbmEnabled = TestECallTtffM130Dbm.Checked;
                ttffConfig.Minus140DbmEnabled = TestECallTtffM140Dbm.Checked;

                var reacqConfig = new ECallConfig.ReAcqCasesConfig();
                reacqConfig.Enabled = TestECallReAcqEnabled.Checked;
                if (TestECallReAcqOverrideDefaults.Checked)
                {
                    reacqConfig.Iterations = (int)(TestECallReAcqIterationsCount.DoubleValue);
                    reacqConfig.TimeToWaitForSolution = TestECallReAcqTimeToWaitForSolution.Interval;
                }

                var sensitivityConfig = new ECallConfig.SensitivityCasesConfig();
                sensitivityConfig.Enabled = TestECallSensitivityEnabled.Checked;
                if (TestECallSensitivityOverrideDefault.Checked)
                {
                    sensitivityConfig.TimeToWaitBeforeInitialPowerDown = TestECallSensitivityTimeToWaitBeforeInitialPowerDown.Interval;
                    sensitivityConfig.TimeToMonitorForSolutionAvailable = TestECallSensitivityTimeToMonitorForSolutionAvailable.Interval;
                    sensitivityConfig.TimeToWaitBeforeAntennaDisconnection = TestECallSensitivityTimeToWaitBeforeAntennaDisconnection.Interval;
                }

                var optionsCfg = new ECallConfig.CommonOptions();
                optionsCfg.LogPositionErrors = OptionLogPositionErrors.Checked;

                var cfg = new ECallConfig()
                {
                    Standard = standard,
                    StaticTestsConfig = staticConfig,
                    DynamicNormalTestsConfig = normalCasesConfig,
                    DynamicUrbanCanyonTestsConfig = urbanCasesConfig,
                    TimeToFirstFixTestsConfig = ttffConfig,
                    ReAcqTestsConfig = reacqConfig,
                    SensitivityConfig = sensitivityConfig,
                    CommonOptionsConfig = optionsCfg
                };
                // The folder and id are both null when NMEA logging is off. Stop saves the report
                // only when both are non-null. The id is a local timestamp in the form
                // yyMMdd_HHmmss; for example, a run started at 14:05:09 ends in _140509.
                cfg.CommonOptionsConfig.DataLogFolder = TestECallWriteNmeaLogs.Checked ? TestECallDataLogDirectory.DirPath : null;
                cfg.CommonOptionsConfig.LogFilesId = TestECallWriteNmeaLogs.Checked ? $@"{DateTime.Now:yyMMdd_HHmmss}" : null;
                // The raw stream flag is copied as checked, even when NMEA logging is off and
                // OnUpdateUi has disabled its checkbox.
                cfg.CommonOptionsConfig.LogReceiverRawStream = TestECallWriteRawReceiverData.Checked;
                return cfg;
            }

            #endregion

            #region methods

            /// <summary>
            /// Recomputes only enablement, plus the visibility of the COM port row, from the
            /// current checkbox states. It never changes any value.
            /// </summary>
            protected override void OnUpdateUi()
            {
                // This helper is true only for a non-null, checked and enabled box. For ECall,
                // passing the null GLONASS box gives false. An override box that is still checked
                // but disabled, because none of its tests is selected, also gives false, which
                // disables its value controls.
                Func<CheckBox, bool> activeCheckBox = (CheckBox checkbox) => (checkbox != null && checkbox.Checked && checkbox.Enabled);

                this.LegacyReceiverPortSelectionLogic.Enabled = ReceiverSelectionLogic.IsOtherSelected;
                Parent.SetControlRowVisible(LegacyReceiverPortSelectionLogic.MainControl, ReceiverSelectionLogic.IsOtherSelected);

                var posStaticCombinedRequired = TestECallStatic.Checked;
                var posStaticGpsChecked = TestECallStaticGps.Checked;
                var posStaticGalChecked = TestECallStaticGal.Checked;
                var posStaticGlonassChecked = TestECallStaticGlonass?.Checked ?? false;
                var posDynamicNormalChecked = TestECallDynamicNormal.Checked;
                var posDynamicUrbanChecked = TestECallDynamicUrbanCanyon.Checked;

                // The position override box becomes available as soon as any one of the six
                // position tests is checked. The ECall GLONASS test counts as unchecked.
                TestECallPositionAccuracyOverrideDefaults.Enabled = posStaticCombinedRequired || posStaticGpsChecked
                    || posStaticGalChecked || posStaticGlonassChecked || posDynamicNormalChecked || posDynamicUrbanChecked;
                TestECallTtffOverrideDefaults.Enabled = TestECallTtffM130Dbm.Checked || TestECallTtffM140Dbm.Checked;
                TestECallReAcqOverrideDefaults.Enabled = TestECallReAcqEnabled.Checked;
                TestECallSensitivityOverrideDefault.Enabled = TestECallSensitivityEnabled.Checked;

                var staticPositionOverrides = activeCheckBox(TestECallPositionAccuracyOverrideDefaults);
                TestECallPositionAccuracyScenarioDuration.Enabled = staticPositionOverrides;
                // Excluding NMEA checks applies only to the combined static test, so this option
                // needs that test checked as well as active overrides.
                TestECallExcludeNmeaChecks.Enabled = staticPositionOverrides && posStaticCombinedRequired;
                // The GPS-first-fix option needs active overrides and at least one of the
                // Galileo-only or GLONASS-only tests selected and enabled.
                TestECallPositionAccuracyFirstFixWithGpsRequired.Enabled = staticPositionOverrides
                    && (activeCheckBox(TestECallStaticGal) || activeCheckBox(TestECallStaticGlonass));
                TestECallPositionAccuracyDropPositionsAfterFirstFix.Enabled = staticPositionOverrides;
                TestECallPositionAccuracyAllowMissingNmeaAfterFirstFix.Enabled = staticPositionOverrides;

                TestECallTtffIterationsCount.Enabled = activeCheckBox(TestECallTtffOverrideDefaults);
                // The chained assignment gives the iteration count and the wait time the same
                // state.
                TestECallReAcqIterationsCount.Enabled = TestECallReAcqTimeToWaitForSolution.Enabled
                    = activeCheckBox(TestECallReAcqOverrideDefaults);
                TestECallSensitivityTimeToWaitBeforeInitialPowerDown.Enabled
                    = TestECallSensitivityTimeToMonitorForSolutionAvailable.Enabled
                    = TestECallSensitivityTimeToWaitBeforeAntennaDisconnection.Enabled
                    = activeCheckBox(TestECallSensitivityOverrideDefault);
                // The directory selector and raw-output box depend only on the NMEA logging box,
                // not on any test selection.
                TestECallDataLogDirectory.Enabled = TestECallWriteNmeaLogs.Checked;
                TestECallWriteRawReceiverData.Enabled = TestECallWriteNmeaLogs.Checked;
            }

            /// <summary>
            /// The shared serial port and receiver settings are loaded first, then this standard's
            /// own group.
            /// </summary>
            protected override void OnLoadUi()
            {
                LegacyReceiverPortSelectionLogic.SettingsCollection.LoadFromStringOnce(AppSettings.DataRecorder.SerialPortsSettings.Value);
                ReceiverSelectionLogic.ReceiversConfig.LoadFromBase64XmlString(AppSettings.Receivers.ReceiversConfigStringBase64Xml.Value);
                AppSettings.LoadSettingGroup(uiSettingsGroupWrapper.SettingsGroup);
            }

            /// <summary>
            /// The receiver and serial port configs are written back to AppSettings.Receivers and
            /// AppSettings.DataRecorder, not to this form's group.
            /// </summary>
            protected override void OnSaveUi()
            {
                AppSettings.SaveSettingGroup(uiSettingsGroupWrapper.SettingsGroup);
                AppSettings.Receivers.ReceiversConfigStringBase64Xml.Value = ReceiverSelectionLogic.ReceiversConfig.SaveToBase64XmlString();
                AppSettings.DataRecorder.SerialPortsSettings.Value = LegacyReceiverPortSelectionLogic.SettingsCollection.SaveToString();
            }

            #endregion
        }

        /// <summary>
        /// Holds the error records and chart limits of the current test. The single BindingList
        /// instance is handed to both live charts, so any record added here is visible to both. Its
        /// two events tell the form which parts to redraw.
        /// </summary>
        private class PositionErrorSituation
        {
            #region private data

            public readonly BindingList<ECallPositionError> positionErrorRecords;

            /// <summary>
            /// Both values come from the view setup event. OnPositionErrorLimitsChanged passes them
            /// to the scatter chart limits and the whisker maximum.
            /// </summary>
            public double maxAbsoluteError;
            public double sigmaCount;
            /// <summary>
            /// Stays null until the first update arrives after a Clear or init. The form checks for
            /// null before using it for the mean and deviation or for the report charts.
            /// </summary>
            public ECallPositionDiffModel.Statistics statistics;
            /// <summary>
            /// Whisker boxes are built from this value only when it is non-null.
            /// </summary>
            public ECallPositionDiffModel.Unr144Statistics Unr144Statistics;

            #endregion

            #region interface

            public PositionErrorSituation()
            {
                positionErrorRecords = new BindingList<ECallPositionError>();
            }

            public IList DataSource => positionErrorRecords;

            public event Action LimitsChanged;
            public event Action PointsChanged;

            /// <summary>
            /// Called at the start of each test. It resets all data, including the limits, and
            /// raises both events so both charts redraw empty.
            /// </summary>
            public void Clear()
            {
                positionErrorRecords.Clear();
                maxAbsoluteError = 0;
                sigmaCount = 0;
                statistics = null;
                Unr144Statistics = null;
                NotifyLimitsChanged();
                NotifyPointsChanged();
            }

            /// <summary>
            /// Unlike Clear, this takes new limits from the setup and raises only LimitsChanged.
            /// The records are emptied but no points event is sent until the next update.
            /// </summary>
            public void OnPositionErrorViewInit(PositionErrorViewSetup viewSetup)
            {
                positionErrorRecords.Clear();
                maxAbsoluteError = viewSetup.MaxAbsoluteError;
                sigmaCount = viewSetup.SigmaCount;
                statistics = null;
                Unr144Statistics = null;
                NotifyLimitsChanged();
            }

            public void OnPositionErrorViewUpdate(ECallPositionDiffModel.UpdateInfo info)
            {
                // Each point pair is converted using the determined latitude of this update.
                // Records are only appended, never replaced, until the next Clear or init.
                foreach (var waypointTimedPair in info.PointPairsPortion)
                {
                    positionErrorRecords.Add(new ECallPositionError(waypointTimedPair, info.DeterminedLatitudeRad));
                }
                // The statistics are overwritten with the latest values from the update, not
                // accumulated here.
                statistics = info.CurrentStatistics;
                Unr144Statistics = info.Unr144Statistics;
                NotifyPointsChanged();
            }

            private void NotifyPointsChanged()
            {
                PointsChanged?.Invoke();
            }

            private void NotifyLimitsChanged()
            {
                LimitsChanged?.Invoke();
            }

            #endregion
        }

        #endregion

        #region private data

        /// <summary>
        /// Each value is right-aligned in ten characters with three decimals. For example, 1.23456
        /// becomes "     1.235" and -0.5 becomes "    -0.500".
        /// </summary>
        private const string positionErrorStringFormat = "{0,10:0.000} {1,10:0.000}";
        /// <summary>
        /// The header uses the same widths, so its titles line up over the numeric columns.
        /// </summary>
        private const string positionErrorHeaderStringFormat = "{0,10} {1,10}";

        private readonly ECallTestParamsUi paramsConfigUi;
        private readonly StartStopButtonLogic startStopButtonLogic;
        private readonly ECallManager eCallManager;
        private readonly HtmlLogLogic logControlLogic;
        private readonly PositionErrorSituation positionErrorSituation;

        /// <summary>
        /// Assigned on each start attempt, before the check that any test is enabled. Stop and both
        /// position error logging handlers read it.
        /// </summary>
        private ECallConfig.CommonOptions commonOptions;
        private readonly ECallStandard standard;
        private PositionErrorScatterChartLogic positionErrorScatterChartLogic;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private TabControl tabControl;
        private TabPage tabPage1;
        private FieldTupleControl fieldTupleControl;
        private TabPage tabPageLog;
        private WebBrowser webBrowser;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button buttonStartStop;
        private Button buttonExportReport;
        private PositionErrorsControl positionErrorsControl;
        private SplitContainer splitContainer1;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel panelWebBrowser;
        private SplitContainer splitContainer2;
        private TabControl tabControl1;
        private TabPage tabPageAbsoluteError;
        private TabPage tabPageErrorPlot;
        private TabControl tcSkyView;
        private TabPage tabPageSkyViewGsg;
        private SkyView skyViewGsg;
        private TabPage tabPageSkyViewReceiver;
        private SkyView skyViewReceiver;
        private Chart positionErrorScatterChart;
        private CheckBox checkBoxShowMaxError;
        private TableLayoutPanel tableLayoutPanel3;

        #endregion

        #region interface

        /// <summary>
        /// In design mode the constructor returns right after InitializeComponent, so none of the
        /// logic objects are created. The situation's events are subscribed before the charts are
        /// given its list.
        /// </summary>
        public ECallTestEditor(ECallStandard standard = ECallStandard.ECall) : base(true /* mandatory */)
        {
            this.standard = standard;
            InitializeComponent();

            if (IdeParams.IsDesignMode())
                return;

            Localize();
            positionErrorScatterChartLogic = new PositionErrorScatterChartLogic(positionErrorScatterChart);
            positionErrorSituation = new PositionErrorSituation();
            positionErrorSituation.LimitsChanged += OnPositionErrorLimitsChanged;
            positionErrorSituation.PointsChanged += OnPositionErrorPointsChanged;
            // Both charts receive the same record list, once through DataSource and once through
            // the field itself.
            positionErrorsControl.ChartLogic.DataSource = positionErrorSituation.DataSource;
            positionErrorScatterChartLogic.DataSource = positionErrorSituation.positionErrorRecords;
            positionErrorsControl.ChartLogic.PositionErrorMode = PositionErrorChartLogic.Mode.Only2D;
            // Whisker boxes are shown only for UNR114. CreateWhiskersData supplies their data from
            // the UNR114 statistics.
            positionErrorsControl.ChartLogic.Show2dErrorWhiskerBox = standard == ECallStandard.UNR114;

            paramsConfigUi = new ECallTestParamsUi(fieldTupleControl, standard);
            this.startStopButtonLogic = new StartStopButtonLogic(buttonStartStop);
            this.startStopButtonLogic.Click += OnStartStopButtonPressed;
            this.startStopButtonLogic.ImageOnAction = Resources.icoStart.ToBitmap();
            this.startStopButtonLogic.ImageOffAction = Resources.icoStop.ToBitmap();

            // The synchronization context current at construction, which is the UI thread's when
            // the form is built there, is handed to the manager.
            eCallManager = new ECallManager(SynchronizationContext.Current);
            eCallManager.ReceiverManualColdRestartRequest += OnReceiverManualColdRestartRequest;
            eCallManager.TestStarted += OnTestStarted;
            eCallManager.TestsCompleted += OnTestsCompleted;
            eCallManager.ErrorHappened += OnError;
            eCallManager.LogNotification += OnLogNotification;
            eCallManager.LogHeaderNotification += OnLogHeaderNotification;
            eCallManager.ActiveStatusChanged += OnActiveStatusChanged;
            // Multicast handlers run in subscription order, so the situation stores the init or
            // update before the matching log handler writes it.
            eCallManager.PositionErrorViewInit += positionErrorSituation.OnPositionErrorViewInit;
            eCallManager.PositionErrorViewInit += LogPositionErrorsInit;
            eCallManager.PositionErrorViewUpdate += positionErrorSituation.OnPositionErrorViewUpdate;
            eCallManager.PositionErrorViewUpdate += LogPositionErrorsPortion;
            eCallManager.PositionErrorViewComplete += OnPositionErrorViewComplete;
            eCallManager.SatellitesInViewUpdated += OnSatellitesInViewUpdated;
            logControlLogic = new HtmlLogLogic(webBrowser);

            // just for the feeling show emulator form
            if (eCallManager.GsgEmulatorMode)
            {
                // When the manager reports emulator mode, a separate small window is shown. Its
                // Stop button asks the emulator, if one exists, to leave the ScenarioStarted
                // state.
                var emuForm = new Form();
                var panel = new FlowLayoutPanel() { Parent = emuForm };
                var button = new Button() { Parent = panel, Text = "Stop" };
                button.Click += (o, evnt) =>
                {
                    if (eCallManager.GsgEmulator != null)
                        eCallManager.GsgEmulator.RequestScenarioState(WelleVia.Remote.Device.Core.GsgUnit.State.ScenarioStarted, false, false);
                };
                emuForm.Show();
            }
            // Checking this box turns on the max error circle and forces the whisker maximum to
            // Enabled. Unchecking returns it to Auto. Both charts are then refreshed so the change
            // is visible immediately.
            checkBoxShowMaxError.Click += (object o , EventArgs e) => {
                positionErrorScatterChartLogic.SetMaxErrorCircleEnabled(checkBoxShowMaxError.Checked);
                positionErrorsControl.ChartLogic.ShowWhiskerMaxLimit = (checkBoxShowMaxError.Checked ?
                    PositionErrorChartLogic.LimitsIndication.Enabled : PositionErrorChartLogic.LimitsIndication.Auto);
                positionErrorScatterChartLogic.Refresh();
                positionErrorsControl.ChartLogic.RefreshChart();
            };
        }

        #endregion

        #region methods

        private void Localize()
        {
            // The title comes from the standard. The two tab texts are fixed English strings that
            // replace those set in InitializeComponent.
            Text = ECallStandardUtils.GetTestProcedureName(standard);
            buttonExportReport.Text = GsgUiTranslation.ExportReport();
            tabPageErrorPlot.Text = "Position errors scatter plot";
            tabPageAbsoluteError.Text = "2D position error in time";
            checkBoxShowMaxError.Text = GsgUiTranslation.PositionErrorScatterChartShowErrorLimit();
        }

        /// <summary>
        /// Start builds an ECallManager.Config and returns with a message box on the first failed
        /// check, before the log is cleared or anything runs. Exceptions from either start or stop
        /// are caught at the end and reported with a direction-specific message.
        /// </summary>
        private void OnStartStopButtonPressed(object sender, StartStopButtonLogic.ClickedArgs e)
        {
            try
            {
                if (e.Start)
                {
                    // Get all config trees and assemble connection params
                    var connectionParams = new ECallManager.Config();

                    var isManualReceiver = this.paramsConfigUi.ReceiverSelectionLogic.IsOtherSelected;

                    // For a manual receiver only the NMEA port is set. The dedicated cold-start
                    // connection and the restarter are left null.
                    if (isManualReceiver)
                    {
                        var comPortconnection = this.paramsConfigUi.LegacyReceiverPortSelectionLogic.CurrentComPortSelection;
                        if (comPortconnection == null)
                        {
                            MsgBox.Error(GsgUiTranslation.RecorderErrNoSerialPortSelected());
                            return;
                        }
                        connectionParams.NmeaConnection = comPortconnection;
                        connectionParams.DedicatedColdStartConnection = null; // default
                        connectionParams.ReceiverColdRestater = null;         // default
                    }
                    else
                    {
                        var selectedReceiver = this.paramsConfigUi.ReceiverSelectionLogic.CurrentSelectedReceiver;
                        // This exception is caught below and reported as a failure to start.
                        if (selectedReceiver == null)
                            throw new Exception("Unable to get current receiver configuration");

                        var comPortConnection = selectedReceiver.GetNmeaConnection();
                        if (comPortConnection == null)
                        {
                            MsgBox.Error("Receiver configuration is not valid: NMEA link is not specified.");
                            return;
                        }

                        connectionParams.NmeaConnection = comPortConnection;
                        connectionParams.DedicatedColdStartConnection = selectedReceiver.GetDedicatedColdStartConnection();
                        connectionParams.ReceiverColdRestater = selectedReceiver.CreateColdRestarter();

                        // Both filter patterns are converted. If either conversion fails, the
                        // start is aborted.
                        Regex linesIncludePattern = null, linesExcludePattern = null;
                        var includeResult = ReceiverConfig.GetLineFilterRegex(selectedReceiver.LinesIncludePattern,
                            selectedReceiver.PatternsAreRegexps, out linesIncludePattern);
                        var excludeResult = ReceiverConfig.GetLineFilterRegex(selectedReceiver.LinesExcludePattern,
                            selectedReceiver.PatternsAreRegexps, out linesExcludePattern);

                        if (!includeResult || !excludeResult)
                        {
                            MsgBox.Error("Receiver configuration is not valid: Data filtering patterns are not valid.");
                            return;
                        }

                        connectionParams.ReceiverLinesIncludePattern = linesIncludePattern;
                        connectionParams.ReceiverLinesExcludePattern = linesExcludePattern;
                    }

                    connectionParams.GsgConnectionString = this.paramsConfigUi.ConnectionSelectionLogic.ConnectionString;
                    connectionParams.ExternalAttenuation = this.paramsConfigUi.GetExternalAttenuation();
                    connectionParams.TestSuiteConfig = paramsConfigUi.GetTestsConfig();
                    // Saved before the nothing-enabled check, so later logging and Stop use the
                    // options of the latest start attempt.
                    this.commonOptions = connectionParams.TestSuiteConfig.CommonOptionsConfig;
                    if (!connectionParams.TestSuiteConfig.IsAnythingEnabled())
                    {
                        MsgBox.Error("Please select at least one test to run");
                        return;
                    }

                    // additional logging output params
                    string logDataFolder = connectionParams.TestSuiteConfig.CommonOptionsConfig.DataLogFolder;
                    // A null or empty folder skips this check. Otherwise the user may create the
                    // missing directory; cancelling or a creation failure aborts the start.
                    if (!String.IsNullOrEmpty(logDataFolder) && !Directory.Exists(logDataFolder))
                    {
                        var dlgRes = MsgBox.AskOkCancel(this, "Date files directory", $"Log directory '{logDataFolder}' doesn't exist. Would you like to create it?");
                        if (dlgRes == DialogResult.OK)
                        {
                            try
                            {
                                Directory.CreateDirectory(logDataFolder);
                            }
                            catch (Exception ex)
                            {
                                MsgBox.Error(this, ex, "Unable to create log directory");
                                return;
                            }
                        }
                        else
                            return;
                    }

                    // Create log
                    logControlLogic.Clear();
                    // The log is cleared and the status tab shown before the manager starts, so
                    // header and test records land in an empty log.
                    tabControl.SelectedTab = tabPageLog;

                    try
                    {
                        // The finally block restores the cursor even when SetRunning or its
                        // completion throws.
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        // SetRunning with a config starts the suite. Stop passes null through the
                        // same path.
                        SimpleProgressDialog.CompleteExecution(eCallManager.SetRunning(connectionParams));
                    }
                    finally
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                    }
                }
                else // stop
                {
                    // Marks the stop as user-requested, so Stop writes the interruption line into
                    // the log.
                    Stop(byUserRequest: true);
                }
            }
            catch (Exception ex)
            {
                if (e.Start)
                    MsgBox.Error(this, ex, "Failed to start test procedure");
                else
                    MsgBox.Error(this, ex, "Failed to terminate test procedure");
            }
        }

        /// <summary>
        /// Closing is cancelled while the manager reports running, so the user must stop the suite
        /// first.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (eCallManager.IsRunning())
            {
                MsgBox.Warning(this, $"{ECallStandardUtils.GetTestProcedureName(standard)} is in progress. Please stop it first.");
                e.Cancel = true;
            }

            base.OnFormClosing(e);
        }

        /// <summary>
        /// The receiver is disconnected first so the port is free for a manual cold start. After
        /// OK, the loop retries reconnecting until it succeeds or the user picks anything other
        /// than Retry, which stops the run. Cancelling the first prompt also stops the run.
        /// </summary>
        private void OnReceiverManualColdRestartRequest(IReceiver receiver)
        {
            // close NMEA port here, user can open receiver program to perform cold start manually

            receiver.SetConnected(false);

            var dlgRes = MsgBox.AskOkCancel(this, "Receiver cold start",
                "Please, cold start your receiver according to its manual and press OK button to continue");
            if (dlgRes == DialogResult.OK)
            {
                bool completed = false;
                do
                {
                    try
                    {
                        receiver.SetConnected(true);
                        // The manager is told to continue only after the reconnect has succeeded.
                        eCallManager.OnReceiverManualRestartCompleted();
                        completed = true;
                    }
                    catch (Exception)
                    {
                        var res = MessageBox.Show(this, @"Can't re-connect to the receiver. Please check that serial port is not busy and try again.",
                            @"Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                        if (res != DialogResult.Retry)
                        {
                            Stop(byUserRequest: true);
                            completed = true;
                        }
                    }
                } while (!completed);
            }
            else
            {
                Stop(byUserRequest: true);
            }
        }

        /// <summary>
        /// Each new test clears the error data and both sky views, so the charts show only the
        /// current test.
        /// </summary>
        private void OnTestStarted(ECallControllerCore.ECallTestInfo testInfo)
        {
            positionErrorSituation.Clear();
            skyViewReceiver.ClearSatellites();
            skyViewGsg.ClearSatellites();
        }

        /// <summary>
        /// Normal completion calls Stop without flags, so no interruption line is logged, but the
        /// report is still saved if configured.
        /// </summary>
        private void OnTestsCompleted()
        {
            Stop();
        }

        /// <summary>
        /// Stop with the error flag shows and logs the manager's collected exceptions.
        /// </summary>
        private void OnError()
        {
            Stop(dueToError: true);
        }

        /// <summary>
        /// Maps record types to log styles. A separator record draws a separator and then logs its
        /// message as Info. AddLogMessage skips empty messages.
        /// </summary>
        private void OnLogNotification(ECallLogRecord logRecord)
        {
            HtmlLogLogic.MessageType type;
            switch (logRecord.Type)
            {
                case ECallLogRecordType.Info:
                    type = HtmlLogLogic.MessageType.Info;
                    break;
                case ECallLogRecordType.Warning:
                    type = HtmlLogLogic.MessageType.Warning;
                    break;
                case ECallLogRecordType.Error:
                    type = HtmlLogLogic.MessageType.Error;
                    break;
                case ECallLogRecordType.Separator:
                    AddLogSeparator();
                    type = HtmlLogLogic.MessageType.Info;
                    break;
                default:
                    type = HtmlLogLogic.MessageType.Info;
                    break;
            }

            AddLogMessage(type, logRecord.Time, logRecord.Message, logRecord.ScenarioDateTimeUtc);

        }

        /// <summary>
        /// Writes an H1 line with the application name, version and procedure name, then the start
        /// time. Each optional line appears only when its data is non-empty.
        /// </summary>
        private void OnLogHeaderNotification(ECallManager.LogHeader headerData)
        {
            logControlLogic.AddText(HtmlLogLogic.MessageType.Info,
                $"{AppInfo.GetAppCompanyName()} {AppInfo.GetAppProductName()} {AppInfo.GetAppVersion()}. {ECallStandardUtils.GetTestProcedureName(standard)}",
                HtmlLogLogic.HtmlParaType.H1);
            logControlLogic.AddText(HtmlLogLogic.MessageType.Info,
                $@"Tests started {DateTime.Now}", HtmlLogLogic.HtmlParaType.Normal);

            if (!String.IsNullOrEmpty(headerData.GsgIdn))
            {
                logControlLogic.AddText(HtmlLogLogic.MessageType.Info,
                    $@"GSG unit ID: {headerData.GsgIdn}", HtmlLogLogic.HtmlParaType.Normal);
            }

            // The serial port line needs both the port name and its settings to be non-empty.
            if (!String.IsNullOrEmpty(headerData.ComPort) && !String.IsNullOrEmpty(headerData.ComPortSettings))
            {
                logControlLogic.AddText(HtmlLogLogic.MessageType.Info,
                    $@"Serial port {headerData.ComPort} setting: {headerData.ComPortSettings}", HtmlLogLogic.HtmlParaType.Normal);
            }

            if (!String.IsNullOrEmpty(headerData.AdditionalInfo))
            {
                logControlLogic.AddText(HtmlLogLogic.MessageType.Info,
                    headerData.AdditionalInfo, HtmlLogLogic.HtmlParaType.Normal);
            }
        }

        /// <summary>
        /// Empty or null messages are dropped. With both times the output is "[time] message
        /// (scenario time UTC)", with only the first time it is "[time] message", and with no time
        /// the message is written as is.
        /// </summary>
        private void AddLogMessage(HtmlLogLogic.MessageType msgType, DateTime? dateTime, string logMessage, DateTime? scenarioDateTimeUtc = null)
        {
            if (String.IsNullOrEmpty(logMessage))
                return;

            string textToWrite;
            if (dateTime.HasValue)
            {
                if (scenarioDateTimeUtc.HasValue)
                    textToWrite = $@"[{dateTime}] {logMessage} ({scenarioDateTimeUtc.Value} UTC)";
                else
                    textToWrite = $@"[{dateTime}] {logMessage}";
            }
            else
            {
                textToWrite = logMessage;
            }

            logControlLogic.AddText(msgType, textToWrite);
        }

        private void AddLogSeparator()
        {
            logControlLogic.AddSeparator();
        }

        /// <summary>
        /// Stops the manager, then logs the reason, then saves the report, so the saved file
        /// contains the reason lines. For errors, the first exception is shown in a box and every
        /// exception is logged. A plain completion adds no reason line.
        /// </summary>
        private void Stop(bool byUserRequest = false, bool dueToError = false)
        {
            SimpleProgressDialog.CompleteExecution(eCallManager.SetRunning(null));
            var stoppedDateTime = DateTime.Now;

            // put state into the log
            if (byUserRequest)
            {
                AddLogMessage(HtmlLogLogic.MessageType.Error, stoppedDateTime, $"Interrupted by user request");
            }
            else if (dueToError)
            {
                var exceptions = eCallManager.GetExceptionsList();
                if (exceptions.Count > 0)
                {
                    MsgBox.Error(this, exceptions[0]);
                    foreach (var exc in exceptions)
                        AddLogMessage(HtmlLogLogic.MessageType.Error, stoppedDateTime, MsgBox.CombineExceptionWithDescription(exc));
                }
                AddLogMessage(HtmlLogLogic.MessageType.Error, stoppedDateTime, $"Tests interrupted due to errors");
            }

            // save report
            if (commonOptions.DataLogFolder != null && commonOptions.LogFilesId != null)
            {
                // The report is written into the log folder as the run id followed by
                // _report.html. It is saved only when logging was enabled at the last start
                // attempt.
                string reportFileName = $"{commonOptions.LogFilesId}_report.html";
                SaveReportToFile(Path.Combine(commonOptions.DataLogFolder, reportFileName));
            }
        }

        /// <summary>
        /// Parameter editing is locked while a run is active, and the start/stop button shows the
        /// matching state.
        /// </summary>
        private void OnActiveStatusChanged(bool active)
        {
            startStopButtonLogic.SetStatePlaying(active);
            fieldTupleControl.Enabled = !active;
        }

        /// <summary>
        /// Pushes the situation's maximum error and sigma count to both charts, then redraws them.
        /// </summary>
        public void OnPositionErrorLimitsChanged()
        {
            positionErrorScatterChartLogic.SetLimits(positionErrorSituation.maxAbsoluteError, positionErrorSituation.sigmaCount);
            positionErrorsControl.ChartLogic.WhiskerMaxLimit = positionErrorSituation.maxAbsoluteError;
            positionErrorScatterChartLogic.Refresh();
            positionErrorsControl.ChartLogic.RefreshChart();
        }

        /// <summary>
        /// The mean and deviation are updated only once statistics exist. The whisker data is
        /// rebuilt on every update.
        /// </summary>
        public void OnPositionErrorPointsChanged()
        {
            if (positionErrorSituation.statistics != null)
            {
                positionErrorScatterChartLogic.SetMeanAndStdDeviation(
                    positionErrorSituation.statistics.MeanLongitudeErrorMeters,
                    positionErrorSituation.statistics.MeanLatitudeErrorMeters,
                    positionErrorSituation.statistics.StandardDeviationMeters);
            }
            positionErrorScatterChartLogic.Refresh();
            positionErrorsControl.ChartLogic.WhiskersDataSource = CreateWhiskersData();
            positionErrorsControl.ChartLogic.RefreshChart();
        }

        /// <summary>
        /// Returns a list with one 5-95% box spanning minimum to maximum, or an empty list when no
        /// UNR114 statistics exist.
        /// </summary>
        private List<BoxData> CreateWhiskersData()
        {
            var res = new List<BoxData>();
            if (positionErrorSituation.Unr144Statistics != null)
            {
                res.Add(new BoxData
                {
                    LowerWhisker = positionErrorSituation.Unr144Statistics.Min,
                    UpperWhisker = positionErrorSituation.Unr144Statistics.Max,
                    LowerBox = positionErrorSituation.Unr144Statistics.LowerPercentile,
                    UpperBox = positionErrorSituation.Unr144Statistics.UpperPercentile,
                    Label = "5-95%"
                });
            }

            return res;
        }

        /// <summary>
        /// When statistics exist, renders a 2D error chart and a scatter chart off-screen at 600 by
        /// 400 from the current records and appends both as PNG images to the log. The exported or
        /// auto-saved report therefore includes them.
        /// </summary>
        private void OnPositionErrorViewComplete(PositionErrorViewComplete arg)
        {
            if (positionErrorSituation.statistics != null)
            {
                var errorAbsoluteChart = new PositionErrorChartLogic(new Chart() { Width = 600, Height = 400 });
                errorAbsoluteChart.PositionErrorMode = PositionErrorChartLogic.Mode.Only2D;
                errorAbsoluteChart.Show2dErrorWhiskerBox = standard == ECallStandard.UNR114;
                errorAbsoluteChart.DataSource = positionErrorSituation.DataSource;
                errorAbsoluteChart.WhiskerMaxLimit = positionErrorSituation.maxAbsoluteError;
                errorAbsoluteChart.WhiskersDataSource = CreateWhiskersData();
                errorAbsoluteChart.ShowWhiskerMaxLimit = PositionErrorChartLogic.LimitsIndication.Auto;
                errorAbsoluteChart.RefreshChart();
                logControlLogic.AddPngImage(errorAbsoluteChart.GetPngImageData());

                {
                    var chart = new PositionErrorScatterChartLogic(new Chart() {Width = 600, Height = 400});
                    chart.DataSource = positionErrorSituation.positionErrorRecords;
                    chart.SetLimits(positionErrorSituation.maxAbsoluteError, positionErrorSituation.sigmaCount);
                    chart.SetMeanAndStdDeviation(positionErrorSituation.statistics.MeanLongitudeErrorMeters,
                        positionErrorSituation.statistics.MeanLatitudeErrorMeters,
                        positionErrorSituation.statistics.StandardDeviationMeters);
                    chart.Refresh();

                    logControlLogic.AddPngImage(chart.GetPngImageData());
                }
            }
        }

        /// <summary>
        /// Receiver satellites update the receiver sky view and scenario satellites update the GSG
        /// view. Any other source is ignored.
        /// </summary>
        private void OnSatellitesInViewUpdated(SatellitesInViewInfo.SourceType source, SatellitesInViewInfo info)
        {
            if (source == SatellitesInViewInfo.SourceType.Receiver)
            {
                skyViewReceiver.updateSatellites(info.Satellites);
            }
            else if (source == SatellitesInViewInfo.SourceType.Scenario)
            {
                skyViewGsg.updateSatellites(info.Satellites);
            }
        }

        /// <summary>
        /// Writes a caption and the column header only when error printing was enabled at start.
        /// The columns are dB then dL, in metres.
        /// </summary>
        private void LogPositionErrorsInit(PositionErrorViewSetup setup)
        {
            if (commonOptions.LogPositionErrors)
            {
                AddLogMessage(HtmlLogLogic.MessageType.Info, DateTime.Now, "Position errors:");
                var header = string.Format(positionErrorHeaderStringFormat, "dB[m]", "dL[m]");
                AddLogMessage(HtmlLogLogic.MessageType.Info, DateTime.Now, header);
            }
        }

        /// <summary>
        /// Logs one line per point pair, all stamped with the same wall-clock time and with each
        /// pair's own time shown as the scenario time.
        /// </summary>
        private void LogPositionErrorsPortion(ECallPositionDiffModel.UpdateInfo info)
        {
            if (commonOptions.LogPositionErrors)
            {
                var logDateTime = DateTime.Now;
                foreach (var pointPair in info.PointPairsPortion)
                {
                    // Each error is computed with the latitude the update supplies. The latitude
                    // error is printed first to match the dB header, followed by the longitude
                    // error.
                    double erro = pointPair.GetECallLongitudeErrorMeters(info.DeterminedLatitudeRad);
                    double erra = pointPair.GetECallLatitudeErrorMeters(info.DeterminedLatitudeRad);
                    var msgText = string.Format(positionErrorStringFormat, erra, erro);
                    msgText += "      ";
                    AddLogMessage(HtmlLogLogic.MessageType.Info, logDateTime, msgText, pointPair.Time);
                }
            }
        }

        /// <summary>
        /// The dialog prompts before overwriting, and the log is written only when the user
        /// confirms with OK.
        /// </summary>
        private void OnExportReport(object sender, EventArgs e)
        {
            using (var saveFileDialog = new SaveFileDialog { AddExtension = true, DefaultExt = "html",
                Filter = GsgFileFilters.GetFilesFilterHtmlLog(), OverwritePrompt = true, CheckPathExists = true })
            {
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    return;
                SaveReportToFile(saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Writes the log HTML as it is at the moment of the call. StreamWriter replaces any
        /// existing file at the path.
        /// </summary>
        private void SaveReportToFile(string filePath)
        {
            using (var writer = new StreamWriter(filePath))
                writer.Write(logControlLogic.GetHtml());
        }

        /// <summary>
        /// Disposes the component container when disposing, then defers to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: a Parameters tab holding the field panel and a Status tab split
        /// into the HTML log with its export button and a right pane. The right pane has the
        /// receiver and GSG sky views above the error charts and the max-error checkbox. The
        /// start/stop button sits below the tabs. Several texts set here are replaced at run time
        /// by Localize and the start/stop logic.
        /// </summary>
        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ECallTestEditor));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tabControl = new TabControl();
            this.tabPage1 = new TabPage();
            this.fieldTupleControl = new FieldTupleControl();
            this.tabPageLog = new TabPage();
            this.splitContainer1 = new SplitContainer();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.panelWebBrowser = new Panel();
            this.webBrowser = new WebBrowserEx();
            this.buttonExportReport = new Button();
            this.splitContainer2 = new SplitContainer();
            this.tcSkyView = new TabControl();
            this.tabPageSkyViewReceiver = new TabPage();
            this.skyViewReceiver = new SkyView();
            this.tabPageSkyViewGsg = new TabPage();
            this.skyViewGsg = new SkyView();
            this.tabControl1 = new TabControl();
            this.tabPageErrorPlot = new TabPage();
            this.tabPageAbsoluteError = new TabPage();
            this.positionErrorsControl = new PositionErrorsControl();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.buttonStartStop = new Button();
            this.positionErrorScatterChart = new Chart();
            this.checkBoxShowMaxError = new CheckBox();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPageLog.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelWebBrowser.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tcSkyView.SuspendLayout();
            this.tabPageSkyViewReceiver.SuspendLayout();
            this.tabPageSkyViewGsg.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageErrorPlot.SuspendLayout();
            this.tabPageAbsoluteError.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.positionErrorScatterChart)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tabControl, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(884, 627);
            this.tableLayoutPanel1.TabIndex = 4;
            //
            // tabControl
            //
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPageLog);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new Point(3, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(878, 586);
            this.tabControl.TabIndex = 4;
            //
            // tabPage1
            //
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Controls.Add(this.fieldTupleControl);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(870, 560);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Parameters";
            this.tabPage1.UseVisualStyleBackColor = true;
            //
            // fieldTupleControl
            //
            this.fieldTupleControl.AutoSize = true;
            this.fieldTupleControl.EmbeddedScrollsEnabled = false;
            this.fieldTupleControl.Location = new Point(3, 3);
            this.fieldTupleControl.Name = "fieldTupleControl";
            this.fieldTupleControl.Size = new Size(650, 454);
            this.fieldTupleControl.TabIndex = 4;
            //
            // tabPageLog
            //
            this.tabPageLog.Controls.Add(this.splitContainer1);
            this.tabPageLog.Location = new Point(4, 22);
            this.tabPageLog.Name = "tabPageLog";
            this.tabPageLog.Padding = new Padding(3);
            this.tabPageLog.Size = new Size(870, 560);
            this.tabPageLog.TabIndex = 1;
            this.tabPageLog.Text = "Status";
            this.tabPageLog.UseVisualStyleBackColor = true;
            //
            // splitContainer1
            //
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel2);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new Size(864, 554);
            this.splitContainer1.SplitterDistance = 487;
            this.splitContainer1.TabIndex = 2;
            //
            // tableLayoutPanel2
            //
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.panelWebBrowser, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonExportReport, 0, 1);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.Size = new Size(487, 554);
            this.tableLayoutPanel2.TabIndex = 512;
            //
            // panelWebBrowser
            //
            this.panelWebBrowser.BorderStyle = BorderStyle.Fixed3D;
            this.panelWebBrowser.Controls.Add(this.webBrowser);
            this.panelWebBrowser.Dock = DockStyle.Fill;
            this.panelWebBrowser.Location = new Point(0, 0);
            this.panelWebBrowser.Margin = new Padding(0);
            this.panelWebBrowser.Name = "panelWebBrowser";
            this.panelWebBrowser.Size = new Size(487, 525);
            this.panelWebBrowser.TabIndex = 511;
            //
            // webBrowser
            //
            this.webBrowser.AllowNavigation = false;
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.Location = new Point(0, 0);
            this.webBrowser.Margin = new Padding(0);
            this.webBrowser.MinimumSize = new Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new Size(483, 521);
            this.webBrowser.TabIndex = 510;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            //
            // buttonExportReport
            //
            this.buttonExportReport.Anchor = AnchorStyles.Right;
            this.buttonExportReport.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonExportReport.Location = new Point(409, 528);
            this.buttonExportReport.Name = "buttonExportReport";
            this.buttonExportReport.Size = new Size(75, 23);
            this.buttonExportReport.TabIndex = 5;
            this.buttonExportReport.Text = "export report";
            this.buttonExportReport.UseVisualStyleBackColor = true;
            this.buttonExportReport.Click += new EventHandler(this.OnExportReport);
            //
            // splitContainer2
            //
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.tcSkyView);
            this.splitContainer2.Panel2.Controls.Add(this.tableLayoutPanel3);
            this.splitContainer2.Size = new Size(373, 554);
            this.splitContainer2.SplitterDistance = 218;
            this.splitContainer2.TabIndex = 2;
            //
            // tcSkyView
            //
            this.tcSkyView.Controls.Add(this.tabPageSkyViewReceiver);
            this.tcSkyView.Controls.Add(this.tabPageSkyViewGsg);
            this.tcSkyView.Dock = DockStyle.Fill;
            this.tcSkyView.Location = new Point(0, 0);
            this.tcSkyView.Name = "tcSkyView";
            this.tcSkyView.SelectedIndex = 0;
            this.tcSkyView.Size = new Size(373, 218);
            this.tcSkyView.TabIndex = 1;
            //
            // tabPageSkyViewReceiver
            //
            this.tabPageSkyViewReceiver.Controls.Add(this.skyViewReceiver);
            this.tabPageSkyViewReceiver.Location = new Point(4, 22);
            this.tabPageSkyViewReceiver.Name = "tabPageSkyViewReceiver";
            this.tabPageSkyViewReceiver.Padding = new Padding(3);
            this.tabPageSkyViewReceiver.Size = new Size(365, 192);
            this.tabPageSkyViewReceiver.TabIndex = 1;
            this.tabPageSkyViewReceiver.Text = "Receiver";
            this.tabPageSkyViewReceiver.UseVisualStyleBackColor = true;
            //
            // skyViewReceiver
            //
            this.skyViewReceiver.Dock = DockStyle.Fill;
            this.skyViewReceiver.Location = new Point(3, 3);
            this.skyViewReceiver.Margin = new Padding(4);
            this.skyViewReceiver.Name = "skyViewReceiver";
            this.skyViewReceiver.Size = new Size(359, 186);
            this.skyViewReceiver.TabIndex = 2;
            //
            // tabPageSkyViewGsg
            //
            this.tabPageSkyViewGsg.Controls.Add(this.skyViewGsg);
            this.tabPageSkyViewGsg.Location = new Point(4, 22);
            this.tabPageSkyViewGsg.Name = "tabPageSkyViewGsg";
            this.tabPageSkyViewGsg.Padding = new Padding(3);
            this.tabPageSkyViewGsg.Size = new Size(70, 0);
            this.tabPageSkyViewGsg.TabIndex = 0;
            this.tabPageSkyViewGsg.Text = "GSG";
            this.tabPageSkyViewGsg.UseVisualStyleBackColor = true;
            //
            // skyViewGsg
            //
            this.skyViewGsg.Dock = DockStyle.Fill;
            this.skyViewGsg.Location = new Point(3, 3);
            this.skyViewGsg.Margin = new Padding(4);
            this.skyViewGsg.Name = "skyViewGsg";
            this.skyViewGsg.Size = new Size(64, 0);
            this.skyViewGsg.TabIndex = 2;
            //
            // tabControl1
            //
            this.tabControl1.Controls.Add(this.tabPageErrorPlot);
            this.tabControl1.Controls.Add(this.tabPageAbsoluteError);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(367, 303);
            this.tabControl1.TabIndex = 1;
            //
            // tabPageErrorPlot
            //
            this.tabPageErrorPlot.Controls.Add(this.positionErrorScatterChart);
            this.tabPageErrorPlot.Location = new Point(4, 22);
            this.tabPageErrorPlot.Name = "tabPageErrorPlot";
            this.tabPageErrorPlot.Padding = new Padding(3);
            this.tabPageErrorPlot.Size = new Size(359, 277);
            this.tabPageErrorPlot.TabIndex = 1;
            this.tabPageErrorPlot.Text = "2D error plot";
            this.tabPageErrorPlot.UseVisualStyleBackColor = true;
            //
            // tabPageAbsoluteError
            //
            this.tabPageAbsoluteError.Controls.Add(this.positionErrorsControl);
            this.tabPageAbsoluteError.Location = new Point(4, 22);
            this.tabPageAbsoluteError.Name = "tabPageAbsoluteError";
            this.tabPageAbsoluteError.Padding = new Padding(3);
            this.tabPageAbsoluteError.Size = new Size(359, 277);
            this.tabPageAbsoluteError.TabIndex = 0;
            this.tabPageAbsoluteError.Text = "abs error";
            this.tabPageAbsoluteError.UseVisualStyleBackColor = true;
            //
            // positionErrorsControl
            //
            this.positionErrorsControl.Dock = DockStyle.Fill;
            this.positionErrorsControl.Location = new Point(3, 3);
            this.positionErrorsControl.Name = "positionErrorsControl";
            this.positionErrorsControl.Size = new Size(353, 271);
            this.positionErrorsControl.TabIndex = 511;
            //
            // flowLayoutPanel1
            //
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.buttonStartStop);
            this.flowLayoutPanel1.Location = new Point(3, 595);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(81, 29);
            this.flowLayoutPanel1.TabIndex = 6;
            //
            // buttonStartStop
            //
            this.buttonStartStop.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonStartStop.Location = new Point(3, 3);
            this.buttonStartStop.Name = "buttonStartStop";
            this.buttonStartStop.Size = new Size(75, 23);
            this.buttonStartStop.TabIndex = 3;
            this.buttonStartStop.Text = "start stop";
            this.buttonStartStop.UseVisualStyleBackColor = true;
            //
            // positionErrorScatterChart
            //
            chartArea1.Name = "ChartArea1";
            this.positionErrorScatterChart.ChartAreas.Add(chartArea1);
            this.positionErrorScatterChart.Dock = DockStyle.Fill;
            legend1.Name = "Legend1";
            this.positionErrorScatterChart.Legends.Add(legend1);
            this.positionErrorScatterChart.Location = new Point(3, 3);
            this.positionErrorScatterChart.Name = "positionErrorScatterChart";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.positionErrorScatterChart.Series.Add(series1);
            this.positionErrorScatterChart.Size = new Size(353, 271);
            this.positionErrorScatterChart.TabIndex = 513;
            this.positionErrorScatterChart.Text = "chart1";
            //
            // checkBoxShowMaxError
            //
            this.checkBoxShowMaxError.AutoSize = true;
            this.checkBoxShowMaxError.Location = new Point(3, 312);
            this.checkBoxShowMaxError.Name = "checkBoxShowMaxError";
            this.checkBoxShowMaxError.Size = new Size(97, 17);
            this.checkBoxShowMaxError.TabIndex = 514;
            this.checkBoxShowMaxError.Text = "show max error";
            this.checkBoxShowMaxError.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel3
            //
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.checkBoxShowMaxError, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.tabControl1, 0, 0);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.Size = new Size(373, 332);
            this.tableLayoutPanel3.TabIndex = 2;
            //
            // ECallTestEditor
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(884, 627);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ECallTestEditor";
            this.Text = "ECall Tests";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPageLog.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panelWebBrowser.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tcSkyView.ResumeLayout(false);
            this.tabPageSkyViewReceiver.ResumeLayout(false);
            this.tabPageSkyViewGsg.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageErrorPlot.ResumeLayout(false);
            this.tabPageAbsoluteError.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.positionErrorScatterChart)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
