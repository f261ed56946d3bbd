/*
 * A modal dialog for editing one GsgEvent: its type, time, target and type-specific arguments. It
 * keeps one scratch event and one argument editor per GsgEventType, so values typed for one type
 * survive while the user tries another. EventToView copies the active event into the controls, and
 * ViewToEvent copies the header fields and then the editor's fields back. The isChangeEventLocked
 * flag stops the two combo handlers from reacting while code fills the controls. When a close is
 * not cancelled, the view is read back and stored as the result returned by ModifiedEvent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppControls.Simple;
using TalriTiaAppUtilities.Translation;
using TalriTiaAppUtilities.Units;
using TalriTiaNmea.BaseTypes;
using static TalriTiaNmea.BaseTypes.SatelliteId;
using WelleVia.Editors.Events;
using GsgUi.Common;
using GsgUi.Translation;

namespace GsgUi.Editors.EventEditor
{
    /// <summary>
    /// Dialog whose result is read through ModifiedEvent after it closes.
    /// </summary>
    public class FormGsgEventParams : FormBase
    {
        /// <summary>
        /// Returns a new Clone() of modifiedEvent on each read. It holds the constructor argument
        /// until a non-cancelled close, and the view's accepted state after one.
        /// </summary>
        public GsgEvent ModifiedEvent { get { return modifiedEvent.Clone(); } }

        /// <summary>
        /// The order matters. Controls must exist before Localize fills them. Both dictionaries
        /// must exist before the passed event is placed in them and EventToView reads them.
        /// </summary>
        public FormGsgEventParams(GsgEvent gsgEvent) : base(true)
        {
            InitializeComponent();
            Localize();
            InitializeEvents();
            InitializeEditors();

            // The clone replaces the factory default for this one type, so the dialog opens on the
            // caller's values while every other type starts from GsgEventFactory defaults.
            events[gsgEvent.Type] = gsgEvent.Clone();
            activeEvent  = events[gsgEvent.Type];
            activeEditor = editors[gsgEvent.Type];

            originalEvent = gsgEvent.Clone();
            modifiedEvent = gsgEvent.Clone();

            EventToView();
        }

        /// <summary>
        /// Set while code changes combo selections, so that OnEventTargetChanged and
        /// OnEventTypeChanged return at once instead of reading a half-built view back into the
        /// model.
        /// </summary>
        private bool isChangeEventLocked;

        private GsgEventEditor activeEditor;
        /// <summary>
        /// One reusable editor per enum value; EventArgumentsToView swaps which one sits in
        /// tableLayoutArguments.
        /// </summary>
        private Dictionary<GsgEventType, GsgEventEditor> editors;

        private GsgEvent activeEvent;
        /// <summary>
        /// One working event per enum value. ViewToEventHeader picks from here by the selected
        /// type, so earlier edits to another type are found again.
        /// </summary>
        private Dictionary<GsgEventType, GsgEvent> events;

        /// <summary>
        /// Snapshot restored if closing arrives already cancelled.
        /// </summary>
        private GsgEvent originalEvent;
        private GsgEvent modifiedEvent;

        private void Localize()
        {
            // Setting comboEventType.SelectedIndex below raises OnEventTypeChanged before
            // activeEvent exists; the lock makes that call return.
            isChangeEventLocked = true;

            Text                                            = GsgUiTranslation.TitleEdEventsEvent();
            labelEventTime.Text                             = CommonTranslation.Time().CombineWithUnits(UnitsOfMeasure.Seconds);
            labelEventTarget.Text                           = GsgUiTranslation.EventTarget();
            labelEventType.Text                             = GsgUiTranslation.EventType();
            labelEventTarget.Text                           = GsgUiTranslation.EventTarget();
            checkBoxSatelliteIdDuplicate.Text               = GsgUiTranslation.EventParamSatelliteIdDuplicate();
            GlobalToolTip.Add(checkBoxSatelliteIdDuplicate, GsgUiTranslation.EventParamSatelliteIdDuplicateDescr());

            labelEventType.Text   = GsgUiTranslation.EventType();
            // Items go in enum order; later lookups go by display string through FindString, not
            // by index.
            foreach (GsgEventType value in Enum.GetValues(typeof(GsgEventType)))
                comboEventType.Items.Add(GsgEventUiAdaptor.GetEventTypeString(value));
            comboEventType.SelectedIndex = 0;

            groupBoxEventArguments.Text = GsgUiTranslation.EventArguments();

            btnOk.Text     = CommonTranslation.OK();
            btnCancel.Text = CommonTranslation.Cancel();
            btnHelp.Text   = CommonTranslation.Help();

            isChangeEventLocked = false;
        }

        private void InitializeEvents()
        {
            events = new Dictionary<GsgEventType, GsgEvent>();
            foreach (GsgEventType value in Enum.GetValues(typeof(GsgEventType)))
                events.Add(value, GsgEventFactory.Create(value));
        }

        private void InitializeEditors()
        {
            editors = new Dictionary<GsgEventType, GsgEventEditor>();
            foreach (GsgEventType value in Enum.GetValues(typeof(GsgEventType)))
                editors.Add(value, GsgEventEditorFactory.Create(value));
        }

        /// <summary>
        /// All three readers parse the display text of the selected item, so they need a selected
        /// item; SelectedItem being null would throw here.
        /// </summary>
        private GnssType GetSelectedSatelliteSystem() => GsgEventUiAdaptor.DetectGnssTypeByTargetString(comboEventTarget.SelectedItem.ToString());

        private GsgEventTargetType GetSelectedEventTargetType() => GsgEventUiAdaptor.DetectEventTargetTypeByTargetTypeString(comboEventTarget.SelectedItem.ToString());

        private GsgEventType GetSelectedEventType() => GsgEventUiAdaptor.DetectEventTypeByEventTypeString(comboEventType.SelectedItem.ToString());

        /// <summary>
        /// A duplicate instance is chosen only when the active event targets a satellite id and
        /// supports duplicates; otherwise the checkbox is ignored and Principal is returned.
        /// </summary>
        private SatelliteId.InstanceType GetSelectedSatelliteIdInstanceType()
        {
            SatelliteId.InstanceType result;

            if (activeEvent.IsSatelliteIdTarget() && activeEvent.IsDuplicateSatelliteIdSupported())
                result = checkBoxSatelliteIdDuplicate.Checked ? SatelliteId.InstanceType.Duplicate : SatelliteId.InstanceType.Principal;
            else
                result = SatelliteId.InstanceType.Principal;

            return result;
        }


        //View ====================================================================================

        private void EventTimeToView()
        {
            isChangeEventLocked = true;

            // The control's limits are set up again before the value is assigned, so the value is
            // applied against the intended range.
            GsgEventEditor.SetupDoubleNumericCtrl(numericEventTime, 0, 0, 3600000, 1, GsgUiTranslation.EventTimeDescr());
            numericEventTime.DoubleValue = activeEvent.Time;

            isChangeEventLocked = false;
        }

        private void EventTargetToView()
        {
            isChangeEventLocked = true;

            // The list is rebuilt each time because the allowed targets depend on the active
            // event's type. With sorting off, entries stay in insertion order: scenario, channel,
            // one PRN entry per GNSS, then one system entry per GNSS.
            comboEventTarget.Items.Clear();
            comboEventTarget.Sorted = false;

            if (activeEvent.IsScenarioTargetSupported())
                comboEventTarget.Items.Add(GsgUiTranslation.EventTargetScenario());

            if (activeEvent.IsChannelTargetSupported())
                comboEventTarget.Items.Add(GsgUiTranslation.EventTargetChannel());

            if (activeEvent.IsSatelliteIdTargetSupported())
                foreach (GnssType value in GnssDescription.GetGnssTypes())
                    if (value == GnssType.Sbas)
                    {
                        if (activeEvent.IsSbasSatelliteIdSupported())
                            comboEventTarget.Items.Add(GsgEventUiAdaptor.GetTargetPrnGnssString(value));
                    }
                    else
                        comboEventTarget.Items.Add(GsgEventUiAdaptor.GetTargetPrnGnssString(value));

            if (activeEvent.IsSatelliteSystemTargetSupported())
                foreach (GnssType value in GnssDescription.GetGnssTypes())
                    comboEventTarget.Items.Add(GsgEventUiAdaptor.GetTargetSatelliteSystemString(value));

            // The branch follows the event's current target kind. It sets which extra controls are
            // visible and selects the matching entry by its display string.
            if (activeEvent.IsScenarioTarget())
            {
                numericEventTarget.Visible = false;
                checkBoxSatelliteIdDuplicate.Visible = false;
               comboEventTarget.SelectedIndex = comboEventTarget.FindString(GsgUiTranslation.EventTargetScenario()); 
            }

            else if (activeEvent.IsChannelTarget())
            {
                numericEventTarget.Visible = true;
                checkBoxSatelliteIdDuplicate.Visible = false;
                // Channel numbers are limited to 1 through 64.
                GsgEventEditor.SetupIntNumericCtrl(numericEventTarget, 1, 1, 64, GsgUiTranslation.EventChannelDescr());
                comboEventTarget.SelectedIndex = comboEventTarget.FindString(GsgUiTranslation.EventTargetChannel());
                numericEventTarget.IntValue = activeEvent.ChannelNumber;
            }

            else if (activeEvent.IsSatelliteIdTarget())
            {
                numericEventTarget.Visible = true;
                checkBoxSatelliteIdDuplicate.Visible = activeEvent.IsDuplicateSatelliteIdSupported();
                // The PRN limits come from the target's GNSS, so switching GNSS changes the
                // accepted range.
                GsgEventEditor.SetupIntNumericCtrl(numericEventTarget,  GnssDescription.GetPrnMin(activeEvent.SatelliteId.Gnss), GnssDescription.GetPrnMin(activeEvent.SatelliteId.Gnss), GnssDescription.GetPrnMax(activeEvent.SatelliteId.Gnss), GsgUiTranslation.EventPrnDescr());
                comboEventTarget.SelectedIndex = comboEventTarget.FindString(GsgEventUiAdaptor.GetTargetPrnGnssString(activeEvent.SatelliteId.Gnss));
                numericEventTarget.IntValue = activeEvent.SatelliteId.Prn;

                // Shows whether the stored satellite id is a duplicate instance; the box is
                // visible only when the event supports duplicates.
                checkBoxSatelliteIdDuplicate.Checked = activeEvent.SatelliteId.IsDuplicate();
            }

            else if (activeEvent.IsSatelliteSystemTarget())
            {
                numericEventTarget.Visible = false;
                checkBoxSatelliteIdDuplicate.Visible = false;
                comboEventTarget.SelectedIndex = comboEventTarget.FindString(GsgEventUiAdaptor.GetTargetSatelliteSystemString(activeEvent.SatelliteSystem));
            }


            isChangeEventLocked = false;
        }

        private void EventTypeToView()
        {
            isChangeEventLocked = true;
            comboEventType.SelectedIndex = comboEventType.FindString(GsgEventUiAdaptor.GetEventTypeString(activeEvent.Type));
            isChangeEventLocked = false;
        }

        private void EventArgumentsToView()
        {
            isChangeEventLocked = true;

            // Editors are reused, so the previous one must leave the table before another, or the
            // same one, is added to cell (1, 1).
            if (activeEditor != null)
                tableLayoutArguments.Controls.Remove(activeEditor);

            // The editor is chosen by the active event's type, so after a type change the new
            // type's editor replaces the old one here.
            activeEditor = editors[activeEvent.Type];
            activeEditor.EventToView(activeEvent);
            activeEditor.TabStop = true;
            // Places the editor after the header controls (101 to 105) and before the buttons (901
            // to 903) in tab order.
            activeEditor.TabIndex = 300;
            // Column 1, row 1 is the middle cell of the 3 by 3 table, whose outer rows and columns
            // share the spare space 50/50, so the editor sits centred.
            tableLayoutArguments.Controls.Add(activeEditor, 1, 1);

            isChangeEventLocked = false;
        }

        /// <summary>
        /// Time, target, type and then arguments. Each step sets and clears the lock itself.
        /// </summary>
        private void EventToView()
        {
            EventTimeToView();
            EventTargetToView();
            EventTypeToView();
            EventArgumentsToView();
        }


        // View => Model======================================================================

        private void ViewToEventTarget()
        {
            // The selected target kind may not suit the event type now active. Each case falls
            // back to another supported kind; for example, Channel chosen for a type without
            // channel support becomes a default satellite-id target, or else the scenario.
            switch (GetSelectedEventTargetType())
            {
                case GsgEventTargetType.Scenario:
                    if (activeEvent.IsScenarioTargetSupported())
                        activeEvent.SetScenarioTarget();
                    else if (activeEvent.IsChannelTargetSupported())
                        activeEvent.SetDefaultChannelTarget();
                    else
                        activeEvent.SetDefaultSatelliteIdTarget();
                    break;

                case GsgEventTargetType.Channel:
                    if (activeEvent.IsChannelTargetSupported())
                        activeEvent.SetChannelTarget(numericEventTarget.IntValue);
                    else if (activeEvent.IsSatelliteIdTargetSupported())
                        activeEvent.SetDefaultSatelliteIdTarget();
                    else
                        activeEvent.SetScenarioTarget();
                    break;

                case GsgEventTargetType.SatelliteId:
                    if (activeEvent.IsSatelliteIdTargetSupported())
                        if (activeEvent.IsSbasSatelliteIdSupported() || GetSelectedSatelliteSystem() != GnssType.Sbas)
                            activeEvent.SetSatelliteIdTarget(GetSelectedSatelliteSystem(), numericEventTarget.IntValue, GetSelectedSatelliteIdInstanceType());
                        else
                            activeEvent.SetDefaultSatelliteIdTarget();
                    else if (activeEvent.IsScenarioTargetSupported())
                        activeEvent.SetScenarioTarget();
                    else
                        activeEvent.SetDefaultChannelTarget();

                    break;

                case GsgEventTargetType.SatelliteSystem:
                    if (activeEvent.IsSatelliteSystemTargetSupported())
                        activeEvent.SetSatelliteSystemTarget(GetSelectedSatelliteSystem());
                    else if (activeEvent.IsSatelliteIdTargetSupported())
                        activeEvent.SetDefaultSatelliteIdTarget();
                    else if (activeEvent.IsChannelTargetSupported())
                        activeEvent.SetDefaultChannelTarget();
                    else
                        activeEvent.SetScenarioTarget();
                    break;

                default:
                    // Reached only if the adaptor returns a target type that none of the four
                    // cases handles.
                    throw new NotSupportedException();
            }
        }

        private void ViewToEventHeader()
        {
            // Switches to the stored event of the selected type first, so the time and target on
            // screen are copied onto that event and carry over across a type change.
            activeEvent       = events[GetSelectedEventType()];
            activeEvent.Time  = numericEventTime.DoubleValue;
            ViewToEventTarget();
        }

        private void ViewToEvent()
        {
            ViewToEventHeader();
            // activeEditor is still the editor on screen, so its fields go back into the event it
            // was last given in EventToView, before EventArgumentsToView may swap editors.
            activeEditor.ViewToEvent();
        }


        // == Events ====================

        private void OnEventTargetChanged(object sender, EventArgs e)
        {
            if (isChangeEventLocked)
                return;

            // The numeric target box is given limits for the new kind before ViewToEventHeader
            // reads it. Scenario and satellite-system targets need no number.
            switch (GetSelectedEventTargetType())
            {
                case GsgEventTargetType.Channel:
                    GsgEventEditor.SetupIntNumericCtrl(numericEventTarget, 1, 1, 64, GsgUiTranslation.EventChannelDescr());
                    break;

                case GsgEventTargetType.SatelliteId:
                    GsgEventEditor.SetupIntNumericCtrl(numericEventTarget, GnssDescription.GetPrnMin(GetSelectedSatelliteSystem()), GnssDescription.GetPrnMin(GetSelectedSatelliteSystem()), GnssDescription.GetPrnMax(GetSelectedSatelliteSystem()), GsgUiTranslation.EventPrnDescr());
                    break;

                case GsgEventTargetType.Scenario:
                    break;

                case GsgEventTargetType.SatelliteSystem:
                    break;

            }

            // Only the header is read here, not the argument editor, and then the whole view is
            // redrawn so the combo list and visible controls match the new target.
            ViewToEventHeader();
            EventToView();
        }

        private void OnEventTypeChanged(object sender, EventArgs e)
        {
            if (isChangeEventLocked)
                return;

            // Clears the duplicate box while the current event uses a satellite-id target without
            // duplicate support, so the box's stale value is not read back into it.
            if (activeEvent.IsSatelliteIdTarget() && !activeEvent.IsDuplicateSatelliteIdSupported())
                checkBoxSatelliteIdDuplicate.Checked = false;

            // The model is updated first, selecting the new type's event. The redraw then loads
            // that type's editor and target list.
            ViewToEvent();
            EventToView();
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel is already true only if closing was vetoed before this handler ran. In that
            // case the original snapshot is restored and shown.
            if (e.Cancel)
            {
                modifiedEvent = originalEvent.Clone();
                EventToView();
            }
            else
            {
                // Otherwise the view is read back and becomes both the new baseline and the result
                // exposed by ModifiedEvent.
                ViewToEvent();
                originalEvent = activeEvent.Clone();
                modifiedEvent = activeEvent.Clone();
            }
        }

        private void OnBtnHelp(object sender, EventArgs e)
        {
            // Shows help with this form as the owner.
            GsgUiServices.ShowHelp(this);
        }


        // == Designer ====================

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnCancel;
        private Button btnOk;
        private Label labelEventTime;
        private Label labelEventTarget;
        private Label labelEventType;
        private GroupBox groupBoxEventArguments;
        private NumericCtrl numericEventTime;
        private ComboBox comboEventType;
        private ComboBox comboEventTarget;
        private NumericCtrl numericEventTarget;
        private TableLayoutPanel tableLayoutArguments;
        private CheckBox checkBoxSatelliteIdDuplicate;
        private TableLayoutPanel tableLayoutPanel2;
        private Button btnHelp;

        /// <summary>
        /// Releases the designer container's components before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Rows 0 to 1 hold the event type, rows 2 to 3 hold time, target,
        /// number and duplicate box, row 4 holds the arguments box and takes the spare height, and
        /// row 5 holds the buttons. It wires both combo change handlers, the Help click and
        /// FormClosing. OK and Cancel are the accept and cancel buttons and carry DialogResult
        /// values.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormGsgEventParams));
            tableLayoutPanel1            = new TableLayoutPanel();
            btnCancel                    = new Button();
            btnOk                        = new Button();
            labelEventTime               = new Label();
            labelEventTarget             = new Label();
            groupBoxEventArguments       = new GroupBox();
            tableLayoutArguments         = new TableLayoutPanel();
            numericEventTime             = new NumericCtrl();
            comboEventTarget             = new ComboBox();
            numericEventTarget           = new NumericCtrl();
            labelEventType               = new Label();
            comboEventType               = new ComboBox();
            checkBoxSatelliteIdDuplicate = new CheckBox();
            tableLayoutPanel2            = new TableLayoutPanel();
            btnHelp                      = new Button();
            tableLayoutPanel1.SuspendLayout();
            groupBoxEventArguments.SuspendLayout();
            ((ISupportInitialize)numericEventTime).BeginInit();
            ((ISupportInitialize)numericEventTarget).BeginInit();
            tableLayoutPanel2.SuspendLayout();
            SuspendLayout();

            // tableLayoutPanel1
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Controls.Add(labelEventTime, 0, 2);
            tableLayoutPanel1.Controls.Add(labelEventTarget, 1, 2);
            tableLayoutPanel1.Controls.Add(groupBoxEventArguments, 0, 4);
            tableLayoutPanel1.Controls.Add(numericEventTime, 0, 3);
            tableLayoutPanel1.Controls.Add(comboEventTarget, 1, 3);
            tableLayoutPanel1.Controls.Add(numericEventTarget, 2, 3);
            tableLayoutPanel1.Controls.Add(labelEventType, 0, 0);
            tableLayoutPanel1.Controls.Add(comboEventType, 0, 1);
            tableLayoutPanel1.Controls.Add(checkBoxSatelliteIdDuplicate, 3, 3);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 5);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 6;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(434, 512);
            tableLayoutPanel1.TabIndex = 0;

            // btnCancel
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(350, 3);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 902;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;

            // btnOk
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(269, 3);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 901;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;

            // labelEventTime
            labelEventTime.Anchor = AnchorStyles.Left;
            labelEventTime.AutoSize = true;
            labelEventTime.Location = new Point(3, 49);
            labelEventTime.Margin = new Padding(3);
            labelEventTime.Name = "labelEventTime";
            labelEventTime.Size = new Size(30, 13);
            labelEventTime.TabIndex = 1;
            labelEventTime.Text = "Time";

            // labelEventTarget
            labelEventTarget.Anchor = AnchorStyles.Left;
            labelEventTarget.AutoSize = true;
            labelEventTarget.Location = new Point(89, 49);
            labelEventTarget.Margin = new Padding(3);
            labelEventTarget.Name = "labelEventTarget";
            labelEventTarget.Size = new Size(65, 13);
            labelEventTarget.TabIndex = 2;
            labelEventTarget.Text = "Event target";

            // groupBoxEventArguments
            tableLayoutPanel1.SetColumnSpan(groupBoxEventArguments, 4);
            groupBoxEventArguments.Controls.Add(tableLayoutArguments);
            groupBoxEventArguments.Dock = DockStyle.Fill;
            groupBoxEventArguments.Location = new Point(3, 95);
            groupBoxEventArguments.Name = "groupBoxEventArguments";
            groupBoxEventArguments.Size = new Size(428, 379);
            groupBoxEventArguments.TabIndex = 4;
            groupBoxEventArguments.TabStop = false;
            groupBoxEventArguments.Text = "Arguments";

            // tableLayoutArguments
            tableLayoutArguments.ColumnCount = 3;
            tableLayoutArguments.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutArguments.ColumnStyles.Add(new ColumnStyle());
            tableLayoutArguments.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutArguments.Dock = DockStyle.Fill;
            tableLayoutArguments.Location = new Point(3, 16);
            tableLayoutArguments.Name = "tableLayoutArguments";
            tableLayoutArguments.RowCount = 3;
            tableLayoutArguments.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutArguments.RowStyles.Add(new RowStyle());
            tableLayoutArguments.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutArguments.Size = new Size(422, 360);
            tableLayoutArguments.TabIndex = 200;

            // numericEventTime
            numericEventTime.Anchor = AnchorStyles.Left;
            numericEventTime.DoubleMaximum = 100D;
            numericEventTime.DoubleMinimum = 0D;
            numericEventTime.DoubleValue = 0D;
            numericEventTime.IntMaximum = 100;
            numericEventTime.IntMinimum = 0;
            numericEventTime.IntValue = 0;
            numericEventTime.Location = new Point(3, 68);
            numericEventTime.Name = "numericEventTime";
            numericEventTime.Size = new Size(80, 20);
            numericEventTime.TabIndex = 102;

            // comboEventTarget
            comboEventTarget.Dock = DockStyle.Fill;
            comboEventTarget.DropDownStyle = ComboBoxStyle.DropDownList;
            comboEventTarget.FormattingEnabled = true;
            comboEventTarget.Location = new Point(89, 68);
            comboEventTarget.Name = "comboEventTarget";
            comboEventTarget.Size = new Size(209, 21);
            comboEventTarget.TabIndex = 103;
            comboEventTarget.SelectedIndexChanged += OnEventTargetChanged;

            // numericEventTarget
            numericEventTarget.DoubleMaximum = 100D;
            numericEventTarget.DoubleMinimum = 0D;
            numericEventTarget.DoubleValue = 0D;
            numericEventTarget.IntMaximum = 100;
            numericEventTarget.IntMinimum = 0;
            numericEventTarget.IntValue = 0;
            numericEventTarget.Location = new Point(304, 68);
            numericEventTarget.Name = "numericEventTarget";
            numericEventTarget.Size = new Size(50, 20);
            numericEventTarget.TabIndex = 104;

            // labelEventType
            labelEventType.Anchor = AnchorStyles.Left;
            labelEventType.AutoSize = true;
            labelEventType.Location = new Point(3, 3);
            labelEventType.Margin = new Padding(3);
            labelEventType.Name = "labelEventType";
            labelEventType.Size = new Size(58, 13);
            labelEventType.TabIndex = 3;
            labelEventType.Text = "Event type";

            // comboEventType
            tableLayoutPanel1.SetColumnSpan(comboEventType, 4);
            comboEventType.Dock = DockStyle.Fill;
            comboEventType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboEventType.FormattingEnabled = true;
            comboEventType.Location = new Point(3, 22);
            comboEventType.Name = "comboEventType";
            comboEventType.Size = new Size(428, 21);
            comboEventType.TabIndex = 101;
            comboEventType.SelectedIndexChanged += OnEventTypeChanged;

            // checkBoxSatelliteIdDuplicate
            checkBoxSatelliteIdDuplicate.Anchor = AnchorStyles.Left;
            checkBoxSatelliteIdDuplicate.AutoSize = true;
            checkBoxSatelliteIdDuplicate.Location = new Point(360, 70);
            checkBoxSatelliteIdDuplicate.Name = "checkBoxSatelliteIdDuplicate";
            checkBoxSatelliteIdDuplicate.Size = new Size(71, 17);
            checkBoxSatelliteIdDuplicate.TabIndex = 105;
            checkBoxSatelliteIdDuplicate.Text = "Duplicate";
            checkBoxSatelliteIdDuplicate.UseVisualStyleBackColor = true;

            // tableLayoutPanel2
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel2.ColumnCount = 4;
            tableLayoutPanel1.SetColumnSpan(tableLayoutPanel2, 4);
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.Controls.Add(btnCancel, 3, 0);
            tableLayoutPanel2.Controls.Add(btnOk, 2, 0);
            tableLayoutPanel2.Controls.Add(btnHelp, 0, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(3, 480);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.Size = new Size(428, 29);
            tableLayoutPanel2.TabIndex = 106;

            // btnHelp
            btnHelp.Location = new Point(3, 3);
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new Size(75, 23);
            btnHelp.TabIndex = 903;
            btnHelp.Text = "Help";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += OnBtnHelp;

            // FormGsgEventParams
            AcceptButton = btnOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(434, 512);
            Controls.Add(tableLayoutPanel1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(450, 550);
            Name = "FormGsgEventParams";
            ShowInTaskbar = false;
            Text = "Event parameters";
            FormClosing += OnFormClosing;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            groupBoxEventArguments.ResumeLayout(false);
            ((ISupportInitialize)numericEventTime).EndInit();
            ((ISupportInitialize)numericEventTarget).EndInit();
            tableLayoutPanel2.ResumeLayout(false);
            ResumeLayout(false);
        }

    }
}
