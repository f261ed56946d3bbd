/*
 * Edits one receiver configuration in a modal dialog: a name, the NMEA serial port with line
 * include and exclude filters, and a cold start method (manual, a script sent over a serial port,
 * or an external executable). Two nested panel classes each build their fields into a
 * FieldTupleControl from the designer, recompute their own validity when something changes and
 * raise Updated, which makes the form decide again whether OK is enabled. ParamsUiBridge lets the
 * cold start panel read the NMEA port and checks that the two ports differ. Callers fill the
 * dialog with SetReceiverConfig and read it back with GetReceiverConfig.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WelleVia.Remote.Receiver;
using GsgUi.Remote.Common;
using TalriTiaAppControls.Controls;
using TalriTiaAppControls.General;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.ComPort;
using Action = System.Action;
using TalriTiaAppUtilities.StateMachine;
using TalriTiaAppControls.Simple;

namespace GsgUi.Remote.Receiver
{
    public partial class ReceiverConfigForm : Form
    {
        /// <summary>
        /// Panel for the NMEA port and the line filters; its port selection also serves as the cold
        /// start port when no separate port is chosen.
        /// </summary>
        private readonly NmeaPortParamsUi nmeaPortParamsUi;
        private readonly ColdRestartParamsUi coldStartParamsUi;
        /// <summary>
        /// Port settings collection shared by both port selectors and written back into the config
        /// by GetReceiverConfig. It starts as the global settings and is replaced by the config's
        /// own group in SetReceiverConfig.
        /// </summary>
        private ComPortSettingsCollection serialPortSettingsGroup;
        /// <summary>
        /// Created before the two panels and handed to both; it reads the panels back through this
        /// form's fields, so it can only be used once construction has finished.
        /// </summary>
        private readonly ParamsUiBridge paramsUiBridge;

        public ReceiverConfigForm()
        {
            InitializeComponent();

            // In the designer the constructor stops here, leaving the panels, the bridge and every
            // event subscription unset.
            if (IdeParams.IsDesignMode())
            {
                return;
            }

            // Overwrites the placeholder texts the designer assigned to the title, label and tab
            // pages.
            Localize();

            paramsUiBridge = new ParamsUiBridge(this);

            nmeaPortParamsUi = new NmeaPortParamsUi(fieldTupleControlNmeaPort, paramsUiBridge);
            coldStartParamsUi = new ColdRestartParamsUi(fieldTupleControlColdRestart, paramsUiBridge);

            // The cold start panel's effective port can be the NMEA port, so a change of NMEA port
            // selection is routed into the cold start panel as a change of its own.
            nmeaPortParamsUi.NmeaPortSelectionChanged += coldStartParamsUi.OnNmeaPortSelectionChanged;

            // configuration management
            textBoxReceiverName.Text = "New receiver";
            // Subscribed after the default name is assigned, so setting that default does not
            // start a validity check; later edits, including those from SetReceiverConfig, do.
            textBoxReceiverName.TextChanged += (o, e) =>
            {
                OnUiChanged();
            };

            nmeaPortParamsUi.Updated += OnUiChanged;
            coldStartParamsUi.Updated += OnUiChanged;

            buttonOK.Click += OnOkButtonClick;
            FormClosing += OnFormClosing;

            // If SetReceiverConfig is never called, GetReceiverConfig stores these global settings
            // in the new config.
            serialPortSettingsGroup = ComPortSelectionLogic.GlobalSettings;

            // Sets the initial state of OK before any user input; it reads whatever validity the
            // panels hold at this point.
            UpdateControlsEnabledState();
        }

        /// <summary>
        /// Copies a stored config into the controls. The settings collection is replaced last and
        /// then handed to both port selectors; a config with no group gets a new empty collection,
        /// so the selectors never get null from here.
        /// </summary>
        public void SetReceiverConfig(ReceiverConfig config)
        {
            textBoxReceiverName.Text = config.Name;

            nmeaPortParamsUi.SetSerialPort(config.NmeaPort);
            nmeaPortParamsUi.IncludePattern = config.LinesIncludePattern;
            nmeaPortParamsUi.ExcludePattern = config.LinesExcludePattern;
            nmeaPortParamsUi.PatternsAreRegexps = config.PatternsAreRegexps;

            coldStartParamsUi.SetColdRestartConfig(config.ColdRestart);

            // A null group from the config becomes a new empty collection.
            serialPortSettingsGroup = config.GetComPortSettingsGroup() ?? new ComPortSettingsCollection();
            coldStartParamsUi.SetSerialPortSettingsGroup(serialPortSettingsGroup);
            nmeaPortParamsUi.SetSerialPortSettingsGroup(serialPortSettingsGroup);
        }

        /// <summary>
        /// Builds a new config from the current control state. The NMEA port may be unselected, so
        /// its name is taken through a null check and stored as null in that case.
        /// </summary>
        public ReceiverConfig GetReceiverConfig()
        {
            var nmeaPort = nmeaPortParamsUi.GetNmeaComPort();

            var config = new ReceiverConfig();

            config.Name = textBoxReceiverName.Text;

            config.NmeaPort = nmeaPort?.Port;
            config.LinesIncludePattern = nmeaPortParamsUi.IncludePattern;
            config.LinesExcludePattern = nmeaPortParamsUi.ExcludePattern;
            config.PatternsAreRegexps = nmeaPortParamsUi.PatternsAreRegexps;

            // Cold start fields are taken as GetColdStartConfig builds them, including its rule
            // that the executable path is stored only when that method is selected.
            config.ColdRestart = coldStartParamsUi.GetColdStartConfig();

            config.SetComPortSettingsGroup(serialPortSettingsGroup);

            return config;
        }

        private void Localize()
        {
            Text = "Receiver configuration";

            labelReceiverName.Text = "Receiver name:";

            tabPageColdStart.Text = "Cold start configuration";
            tabPageNmeaPort.Text = "Connection";
        }

        /// <summary>
        /// Shared handler for the name box and both panels' Updated events.
        /// </summary>
        private void OnUiChanged()
        {
            UpdateControlsEnabledState();
        }

        /// <summary>
        /// OK is enabled only when both panels report valid, the bridge reports valid and the name
        /// is not empty. Example: clearing the name box fires TextChanged, Length becomes 0 and OK
        /// is disabled even if both panels are valid.
        /// </summary>
        private void UpdateControlsEnabledState()
        {
            buttonOK.Enabled = nmeaPortParamsUi.CheckParamsValid() &&
                coldStartParamsUi.CheckParamsValid() &&
                paramsUiBridge.CheckParamsValid() &&
                textBoxReceiverName.Text.Length > 0;
        }

        /// <summary>
        /// Checks that need a message box and so run only on OK rather than on every change. The
        /// script text is parsed whatever cold start method is selected; a parse error is shown and
        /// stops the check before the port conflict test.
        /// </summary>
        private bool ValidateFields()
        {
            var coldRestartConfig = coldStartParamsUi.GetColdStartConfig();
            var err = ReceiverScriptParser.TryParse(coldRestartConfig.ReceiverScript);
            if (err != null)
            {
                MsgBox.Error(err.Message);
                return false;
            }

            if (!paramsUiBridge.ValidatePortsConfigurationIsNotConflicting())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// By the time Click fires the button has already set the form's DialogResult to OK from
        /// its designer property; resetting it to None first means a failed validation leaves the
        /// dialog open.
        /// </summary>
        private void OnOkButtonClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.None;

            if (ValidateFields())
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Cancels any close while DialogResult is None, which is what keeps the dialog open after
        /// OK fails validation.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.None)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Builds the NMEA port selector and the filter fields, and keeps a validity flag that
        /// OnUpdateUi recomputes from the port selection and the two patterns.
        /// </summary>
        private class NmeaPortParamsUi : TupleControlConfigurator
        {
            private readonly ComPortSelectionLogic ReceiverPortSelectionLogic;
            private readonly TextBox includePattern;
            private readonly TextBox excludePattern;
            private readonly CheckBox patternsAreRegexp;

            private readonly ParamsUiBridge paramsUiBridge;

            /// <summary>
            /// Returns null when no port is selected; callers in this form check for null before
            /// using it.
            /// </summary>
            public ComPortConnectionParams GetNmeaComPort()
            {
                return ReceiverPortSelectionLogic.CurrentComPortSelection;
            }

            /// <summary>
            /// Forwards subscriptions straight to the port selection logic, so handlers fire only
            /// on port changes, not on filter edits.
            /// </summary>
            public event EventHandler NmeaPortSelectionChanged
            {
                add { ReceiverPortSelectionLogic.Changed += value; }
                remove { ReceiverPortSelectionLogic.Changed -= value; }
            }

            public event Action Updated;
            /// <summary>
            /// Forwards subscriptions to the validity value's update event.
            /// </summary>
            public event Action ParamsValidityChanged
            {
                add => validity.ValueUpdated += value;
                remove => validity.ValueUpdated -= value;
            }

            private ActiveValue<bool> validity = new ActiveValue<bool>();

            public NmeaPortParamsUi(FieldTupleControl fieldTupleControl, ParamsUiBridge paramsUiBridge) : base(fieldTupleControl)
            {
                this.paramsUiBridge = paramsUiBridge;
                fieldTupleControl.AddTitle("NMEA serial port");
                // PushIndent and PopIndent are called in pairs so fields after this block return
                // to the outer indent.
                fieldTupleControl.PushIndent();
                {
                    ReceiverPortSelectionLogic = ComPortSelectionLogic.CreateInFieldTupleControl(fieldTupleControl, "COM port");

                    // because routing port can be temporary suspended
                    ReceiverPortSelectionLogic.AllowSelectionOfNonExistingPort = true;

                    // Port changes go into the base change handling, as the filter fields are
                    // expected to.
                    ReceiverPortSelectionLogic.Changed += base.OnChanged;
                }
                fieldTupleControl.PopIndent();

                // lines filtering
                fieldTupleControl.AddTitle("Advanced receiver data filtering");
                fieldTupleControl.PushIndent();
                {
                    includePattern = fieldTupleControl.AddTextBox("Include lines by pattern");
                    excludePattern = fieldTupleControl.AddTextBox("Exclude lines by pattern");
                    patternsAreRegexp = fieldTupleControl.AddCheckBox("Patterns are regular expressions (for advanced users)");
                }
                fieldTupleControl.PopIndent();
                // Taken after the text boxes exist so OnUpdateUi can restore this color after
                // marking a pattern pink.
                defaultTextBoxBackColor = includePattern.BackColor;
            }

            private readonly Color defaultTextBoxBackColor;

            /// <summary>
            /// Uses the Try method so a stored port name is offered to the selector even when that
            /// port is not present on the machine.
            /// </summary>
            public void SetSerialPort(string port)
            {
                ReceiverPortSelectionLogic.TrySetAsCurrent(port);
            }

            public void SetSerialPortSettingsGroup(ComPortSettingsCollection serialPortSettingsGroup)
            {
                ReceiverPortSelectionLogic.SettingsCollection = serialPortSettingsGroup;
            }

            /// <summary>
            /// Each pattern is checked with the regex flag taken from the checkbox, and a failed
            /// check turns that box pink. The panel is valid only with a port selected and both
            /// checks passing. Example: port selected, include pattern passes, exclude pattern
            /// fails, so valid is false and the form's OK button is disabled once Updated reaches
            /// OnUiChanged.
            /// </summary>
            protected override void OnUpdateUi()
            {
                // lines filtering
                var isIncludePatternRegexOk = ReceiverConfig.GetLineFilterRegex(includePattern.Text, patternsAreRegexp.Checked, out var _);
                var isExcludePatternRegexOk = ReceiverConfig.GetLineFilterRegex(excludePattern.Text, patternsAreRegexp.Checked, out var _);

                includePattern.BackColor = isIncludePatternRegexOk ? defaultTextBoxBackColor : Color.Pink;
                excludePattern.BackColor = isExcludePatternRegexOk ? defaultTextBoxBackColor : Color.Pink;

                var valid =
                    GetNmeaComPort() != null &&
                    isIncludePatternRegexOk &&
                    isExcludePatternRegexOk;

                // Updated is raised after validity is stored, so the form's handler reads the new
                // value through CheckParamsValid.
                validity.Value = valid;

                if (Updated != null)
                {
                    Updated();
                }
            }

            public bool CheckParamsValid()
            {
                return validity.Value;
            }

            public string IncludePattern
            {
                get => includePattern.Text;
                // A null pattern from a config is written to the box as an empty string.
                set => includePattern.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }

            public string ExcludePattern
            {
                get => excludePattern.Text;
                set => excludePattern.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }

            public bool PatternsAreRegexps
            {
                get => patternsAreRegexp.Checked;
                set => patternsAreRegexp.Checked = value;
            }
        }

        /// <summary>
        /// Builds the cold start method choice and the fields of each method, enables only those of
        /// the selected method, and keeps its own validity flag. Its effective send port comes
        /// through the bridge, so it depends on the NMEA panel's state.
        /// </summary>
        private class ColdRestartParamsUi : TupleControlConfigurator
        {
            private readonly AdvancedRadioButton radioButtonColdStartManual;
            private readonly AdvancedRadioButton radioButtonColdStartScript;
            private readonly AdvancedRadioButton radioButtonColdStartExternalApp;

            private readonly CheckBox dedicatedColdStartPortCheckbox;
            private readonly ComPortSelectionLogic dedicatedColdStartPortSelectionLogic;

            private readonly RichTextBox4 coldStartScriptControl;
            private readonly ComboBox lineEndingCombo;
            private readonly ComboBinder<ReceiverColdRestartConfig.LineTerminationMode> lineEndingComboBinder;

            private readonly Button sendButton;

            private readonly FileSelectionLineLogic externalExecutableSelectionLogic;

            private readonly CheckBox releaseNmeaComPortCheckbox;
            private readonly CheckBox ignoreExitCodeCheckbox;
            private readonly CheckBox hideWindowCheckbox;

            private readonly ParamsUiBridge paramsUiBridge;

            public event Action Updated;

            /// <summary>
            /// Reads only Checked, not Enabled, so a separate port left checked still counts after
            /// switching to another method.
            /// </summary>
            public bool IsDedicatedColdStartPortMode()
            {
                return dedicatedColdStartPortCheckbox.Checked;
            }

            /// <summary>
            /// Null when the separate port box is unchecked, even if a port is selected in the
            /// hidden list.
            /// </summary>
            public ComPortConnectionParams GetDedicatedColdStartComPort()
            {
                return !dedicatedColdStartPortCheckbox.Checked ? null : dedicatedColdStartPortSelectionLogic.CurrentComPortSelection;
            }

            private string DedicatedColdStartPort
            {
                // The getter gives the selector's text, so a name that is not present on the
                // machine can still be stored.
                get => !dedicatedColdStartPortCheckbox.Checked ? null : dedicatedColdStartPortSelectionLogic.CurrentSelectedText;
                set
                {
                    // Loading a non-empty name also ticks the checkbox; null or empty leaves it
                    // unticked.
                    dedicatedColdStartPortCheckbox.Checked = !string.IsNullOrEmpty(value);
                    dedicatedColdStartPortSelectionLogic.TrySetAsCurrent(value);
                }
            }

            public void SetSerialPortSettingsGroup(ComPortSettingsCollection settingsGroup)
            {
                dedicatedColdStartPortSelectionLogic.SettingsCollection = settingsGroup;
            }

            public ColdRestartParamsUi(FieldTupleControl fieldTupleControl, ParamsUiBridge paramsUiBridge) : base(fieldTupleControl)
            {
                this.paramsUiBridge = paramsUiBridge;

                radioButtonColdStartManual = new AdvancedRadioButton("Manual cold start (not recommended)");
                radioButtonColdStartScript = new AdvancedRadioButton("Script");
                radioButtonColdStartExternalApp = new AdvancedRadioButton("External executable");

                // Each radio button is registered with its method enum value as its key, so
                // GetSelectionIndex returns that enum value directly and -1 when none is selected.
                coldStartMethodSelectionGroup = new ExplicitRadioButtonGroup("ColdStartTypeRadioButtons");

                coldStartMethodSelectionGroup.Add(radioButtonColdStartManual, (int)ReceiverColdRestartConfig.ColdStartMethodType.Manual);
                coldStartMethodSelectionGroup.Add(radioButtonColdStartScript, (int)ReceiverColdRestartConfig.ColdStartMethodType.Script);
                coldStartMethodSelectionGroup.Add(radioButtonColdStartExternalApp, (int)ReceiverColdRestartConfig.ColdStartMethodType.Executable);
                coldStartMethodSelectionGroup.SelectionIndexChanged += base.OnChanged;

                fieldTupleControl.AddTitle("Cold start configuration");
                fieldTupleControl.PushIndent();
                {
                    fieldTupleControl.AddControls(radioButtonColdStartManual);

                    // script activation
                    fieldTupleControl.AddControls(radioButtonColdStartScript);
                    // Two indent levels place the script fields under the Script radio button;
                    // they are popped in pairs after the send button.
                    fieldTupleControl.PushIndent();
                    fieldTupleControl.PushIndent();

                    dedicatedColdStartPortCheckbox = AddCheckBox("Use separate port");
                    dedicatedColdStartPortSelectionLogic = ComPortSelectionLogic.CreateInFieldTupleControl(fieldTupleControl, "COM port");

                    dedicatedColdStartPortSelectionLogic.AllowSelectionOfNonExistingPort = true;
                    dedicatedColdStartPortSelectionLogic.Changed += base.OnChanged;

                    // A multiline box 200 high with both scroll bars and no word wrap, so each
                    // script line stays on one visual line.
                    coldStartScriptControl = AddTextBox<RichTextBox4>("Cold start script");

                    coldStartScriptControl.Multiline = true;
                    coldStartScriptControl.Height = 200;
                    coldStartScriptControl.ScrollBars = RichTextBoxScrollBars.Both;
                    coldStartScriptControl.WordWrap = false;

                    lineEndingCombo = AddComboBox("ASCII line termination");

                    sendButton = new Button();
                    fieldTupleControl.AddControl("Try:", sendButton);
                    sendButton.Click += delegate
                    {
                        OnSendButtonPressed();
                    };
                    fieldTupleControl.PopIndent();
                    fieldTupleControl.PopIndent();

                    fieldTupleControl.AddControls(radioButtonColdStartExternalApp);
                    fieldTupleControl.PushIndent();
                    fieldTupleControl.PushIndent();

                    externalExecutableSelectionLogic = FileSelectionLineLogic.CreateInFieldTupleControl(fieldTupleControl, "Path", FileSelectionLineLogic.DialogMode.Open);
                    // The file dialog starts in the repository path from the app settings.
                    externalExecutableSelectionLogic.InitialDir = WelleVia.Utils.Settings.AppSettings.Scenario.RepoPath.Value;
                    externalExecutableSelectionLogic.SelectionChanged += base.OnChanged;

                    releaseNmeaComPortCheckbox = AddCheckBox("Release NMEA COM port during invocation");
                    ignoreExitCodeCheckbox = AddCheckBox("Ignore exit code");
                    hideWindowCheckbox = AddCheckBox("Try to run hidden");

                    var toolTip = "Any 'exe', 'cmd' or 'bat' file that automatically does cold start procedure of the receiver";
                    var exitCodeToolTip = "External applications can notify about their execution status using exit code. Zero exit code is considered as successful execution, any non zero - as error.";

                    GlobalToolTip.Add(ignoreExitCodeCheckbox, exitCodeToolTip);
                    GlobalToolTip.Add(externalExecutableSelectionLogic.MainControl, toolTip);

                    fieldTupleControl.PopIndent();
                    fieldTupleControl.PopIndent();

                    highlighter = new AcRichTextHighlighter(coldStartScriptControl, "Courier New", 18);
                    // Copying and saving with the colours (CopyHighlight, SaveHighlight) are not offered by
                    // AcRichTextHighlighter; its default options are kept.

                    highlighter.AddRule(@"^\s*" + ReceiverScriptParser.Keywords.CommentSymbol + ".*$", Color.Green, true);
                    highlighter.AddRule(ReceiverScriptParser.Keywords.SendAscii, Color.Blue);
                    highlighter.AddRule(ReceiverScriptParser.Keywords.SendBinary, Color.Blue);
                    highlighter.AddRule(ReceiverScriptParser.Keywords.Sleep, Color.Blue);

                    // Maps each line termination value to the label shown in the combo; GetCurrent
                    // and SetCurrent convert between the two.
                    lineEndingComboBinder = new ComboBinder<ReceiverColdRestartConfig.LineTerminationMode>(
                        lineEndingCombo,
                        new System.Collections.Generic.Dictionary<ReceiverColdRestartConfig.LineTerminationMode, string>
                        {
                            { ReceiverColdRestartConfig.LineTerminationMode.CrLf, @"CR + LF (\n\r)" },
                            { ReceiverColdRestartConfig.LineTerminationMode.Cr, @"CR (\r)" },
                            { ReceiverColdRestartConfig.LineTerminationMode.Lf, @"LF (\n)" },
                        },
                        fieldTupleControl.BindingContext);

                    // Example script shown in a new dialog; SetColdRestartConfig replaces it with
                    // the stored script.
                    coldStartScriptControl.Text = "# Receiver initialization script example\r\n" +
                        "# Send text message\r\n" +
                        "send_ascii some ascii message to receiver\r\n" +
                        "\r\n" +
                        "# Send binary message\r\n" +
                        "send_binary A0B1C2D3E4F5\r\n" +
                        "\r\n" +
                        "# Wait few seconds\r\n" +
                        "sleep 5\r\n";
                }
                fieldTupleControl.PopIndent();
            }

            private readonly ExplicitRadioButtonGroup coldStartMethodSelectionGroup;

            /// <summary>
            /// Recomputes the send button label, the highlighting, which fields are enabled, and
            /// validity. A method must be selected; manual needs nothing more; script needs
            /// non-blank text and an effective port; executable needs a non-empty path. Example:
            /// Script selected, separate port unchecked and no NMEA port, so dedicatedPort is null,
            /// valid is false and the send button is disabled.
            /// </summary>
            protected override void OnUpdateUi()
            {
                // The separate port when its box is checked, otherwise the NMEA port; either may
                // be null.
                var dedicatedPort = paramsUiBridge.GetComPortForColdStart();

                // dialog works through these booleans
                var coldStartManual = radioButtonColdStartManual.Checked;
                var coldStartScript = radioButtonColdStartScript.Checked;
                var coldStartExternal = radioButtonColdStartExternalApp.Checked;

                // A checkbox counts only when it is both ticked and enabled, so the separate port
                // list is enabled only in script mode with the box ticked.
                bool IEnabledChecked(CheckBox checkbox)
                {
                    return checkbox.Checked && checkbox.Enabled;
                }

                // button text
                var sendButtonText = "Send cold start commands";
                if (dedicatedPort != null)
                {
                    // Example: an effective port named COM3 makes the label end with "to COM3".
                    sendButtonText += " to " + dedicatedPort.Port;
                }
                sendButton.Text = sendButtonText;

                // high ligth
                highlighter.Highlight();

                // script-based
                dedicatedColdStartPortCheckbox.Enabled = coldStartScript;
                dedicatedColdStartPortSelectionLogic.Enabled = IEnabledChecked(dedicatedColdStartPortCheckbox);

                coldStartScriptControl.Enabled = coldStartScript;
                lineEndingCombo.Enabled = coldStartScript;

                // external exe
                externalExecutableSelectionLogic.Enabled = coldStartExternal;
                releaseNmeaComPortCheckbox.Enabled = coldStartExternal;
                ignoreExitCodeCheckbox.Enabled = coldStartExternal;
                hideWindowCheckbox.Enabled = coldStartExternal;

                // check errors
                var coldStartMethodSelected = coldStartMethodSelectionGroup.GetSelectionIndex() != -1;
                bool valid = coldStartMethodSelected;

                if (!coldStartManual)
                {
                    if (coldStartScript)
                    {
                        valid = valid &&
                            coldStartScriptControl.Text.Trim().Length > 0 &&
                            dedicatedPort != null &&
                            coldStartMethodSelectionGroup.GetSelectionIndex() != -1;
                    }
                    else if (coldStartExternal)
                    {
                        valid = valid && !string.IsNullOrEmpty(externalExecutableSelectionLogic.CurrentText);
                    }
                }

                // control availability
                sendButton.Enabled = coldStartScript &&
                    coldStartScriptControl.Text.Trim().Length > 0 &&
                    dedicatedPort != null;

                // Updated follows the stored validity so the form sees the new value.
                validity.Value = valid;

                if (Updated != null)
                {
                    Updated();
                }
            }

            private readonly AcRichTextHighlighter highlighter;


            public bool CheckParamsValid()
            {
                return validity.Value;
            }

            private ActiveValue<bool> validity = new ActiveValue<bool>();

            /// <summary>
            /// The selection index is cast back to the method enum; with no method selected that is
            /// -1. Every field except the executable path is stored whatever method is selected.
            /// </summary>
            public ReceiverColdRestartConfig GetColdStartConfig()
            {
                var rc = new ReceiverColdRestartConfig();
                var x = (ReceiverColdRestartConfig.ColdStartMethodType)coldStartMethodSelectionGroup.GetSelectionIndex();
                rc.ColdStartMethod = x;
                rc.DedicatedColdStartPort = DedicatedColdStartPort;
                rc.ReceiverScript = coldStartScriptControl.Text;
                rc.LineTermination = lineEndingComboBinder.GetCurrent();
                // The path is kept only for the Executable method; otherwise null is stored.
                rc.ColdStartExecutable = x == ReceiverColdRestartConfig.ColdStartMethodType.Executable ? externalExecutableSelectionLogic.FilePath : null;
                rc.ExtExecutableStartOptions.ReleaseComPort = releaseNmeaComPortCheckbox.Checked;
                rc.ExtExecutableStartOptions.IgnoreExitCode = ignoreExitCodeCheckbox.Checked;
                rc.ExtExecutableStartOptions.StartHidden = hideWindowCheckbox.Checked;

                return rc;
            }

            /// <summary>
            /// Mirror of GetColdStartConfig; the executable path is cleared when the stored method
            /// is not Executable.
            /// </summary>
            public void SetColdRestartConfig(ReceiverColdRestartConfig config)
            {
                coldStartMethodSelectionGroup.SetSelectionIndex((int)config.ColdStartMethod);
                DedicatedColdStartPort = config.DedicatedColdStartPort;
                coldStartScriptControl.Text = config.ReceiverScript;
                lineEndingComboBinder.SetCurrent(config.LineTermination);
                externalExecutableSelectionLogic.FilePath = config.ColdStartMethod == ReceiverColdRestartConfig.ColdStartMethodType.Executable ? config.ColdStartExecutable : null;
                releaseNmeaComPortCheckbox.Checked = config.ExtExecutableStartOptions.ReleaseComPort;
                ignoreExitCodeCheckbox.Checked = config.ExtExecutableStartOptions.IgnoreExitCode;
                hideWindowCheckbox.Checked = config.ExtExecutableStartOptions.StartHidden;
            }

            /// <summary>
            /// Sends the script once to test it. A port conflict is reported and stops it;
            /// otherwise the config is rebuilt from the controls and run only when the Script
            /// method is selected.
            /// </summary>
            private void OnSendButtonPressed()
            {
                if (!paramsUiBridge.ValidatePortsConfigurationIsNotConflicting())
                {
                    return;
                }

                var port = paramsUiBridge.GetComPortForColdStart();
                if (port != null)
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        var coldRestartConfiguration = GetColdStartConfig();
                        if (coldRestartConfiguration.ColdStartMethod == ReceiverColdRestartConfig.ColdStartMethodType.Script)
                        {
                            var script = coldRestartConfiguration.CreateColdRestarter();
                            // The port is opened for this send only and disposed when the script
                            // returns or throws.
                            using (var portInstance = port.CreateConfiguredSerialPort())
                            {
                                portInstance.Open();
                                script.Invoke(portInstance);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure in building, opening or sending is shown in a message box
                        // instead of leaving the handler.
                        MsgBox.Error(Parent, ex, "Can't send receiver initialization sequence");
                    }
                    finally
                    {
                        // Runs on success and failure alike so the wait cursor never stays.
                        Cursor.Current = Cursors.Default;
                    }
                }
            }

            /// <summary>
            /// Has the EventHandler signature so it can subscribe to NmeaPortSelectionChanged.
            /// </summary>
            public void OnNmeaPortSelectionChanged(object sender, EventArgs e)
            {
                OnChanged();
            }

        }

        /// <summary>
        /// Gives each panel access to the other through the form's fields, so neither panel holds a
        /// reference to the other.
        /// </summary>
        private class ParamsUiBridge
        {
            private readonly ReceiverConfigForm parent;

            public ParamsUiBridge(ReceiverConfigForm parent)
            {
                this.parent = parent;
            }

            /// <summary>
            /// The choice follows the separate port checkbox's Checked state alone; a null result
            /// means no port is usable.
            /// </summary>
            public ComPortConnectionParams GetComPortForColdStart()
            {
                if (parent.coldStartParamsUi.IsDedicatedColdStartPortMode())
                {
                    return parent.coldStartParamsUi.GetDedicatedColdStartComPort();
                }
                else
                {
                    return parent.nmeaPortParamsUi.GetNmeaComPort();
                }
            }

            /// <summary>
            /// Reports a conflict only when both names are non-null and equal, and shows a message
            /// box before returning false. Example: NMEA COM3 with separate port COM3 fails; with
            /// the separate box unchecked the dedicated port is null and the check passes.
            /// </summary>
            public bool ValidatePortsConfigurationIsNotConflicting()
            {
                var nmeaPort = parent.nmeaPortParamsUi.GetNmeaComPort();
                var coldStartDedicatedPort = parent.coldStartParamsUi.GetDedicatedColdStartComPort();

                var nmeaPortText = nmeaPort?.Port;
                var coldStartDedicatedPortName = coldStartDedicatedPort?.Port;

                if (nmeaPortText != null && nmeaPortText == coldStartDedicatedPortName)
                {
                    MsgBox.Error("When separate serial port is selected for cold start it can't be the same port as NMEA port");
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Always returns true; it is one of the terms in the form's OK enable check.
            /// </summary>
            public bool CheckParamsValid()
            {
                return true;
            }
        }
    }
}
