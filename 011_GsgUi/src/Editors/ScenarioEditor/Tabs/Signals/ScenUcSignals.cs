/*
 * Scenario editor tab that shows and edits a scenario's signal settings: per-system satellite
 * counts and signal bands, SBAS satellites, GPS and GLONASS constellations, propagation
 * environment, multipath and interference grids, and a few global options. The work is split
 * between this control and three helpers built in the constructor: one for satellite and signal
 * data, one for the multipath grid and one for the interference grid. The base-class overrides
 * (Localize, InitToolTips, UpdateView and the rest) pass each call on to those helpers. Data moves
 * from Params to the controls in UpdateView. It moves back through event handlers that write
 * Params and then call FireParamsChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TalriTiaAppControls.Controls;
using TalriTiaAppControls.Simple;
using TalriTiaAppUtilities.Converters;
using TortaNia.BaseTypes;
using TalriTiaNmea.BaseTypes;

using WelleVia.Editors.Events;
using WelleVia.Editors.Scenario;
using WelleVia.Editors.Scenario.Parameters;
using WelleVia.Translation;

using GsgUi.Translation;
using GsgUi.Editors.ConstellationEditor;
using GsgUi.Editors.EventEditor;

namespace GsgUi.Editors.ScenarioEditor.Tabs.Signals
{
    class ScenUcSignals : ScenUcBase
    {
        /// <summary>
        /// Signature for InterferenceSignalsChanged, which carries no arguments, so subscribers
        /// must ask for the new state themselves, for example through GetJammers.
        /// </summary>
        public delegate void InterferenceSignalsActionDelegate();

        /// <summary>
        /// Raised only from OnPgPropValueChanged, after an edit in the interference grid has been
        /// applied by its helper.
        /// </summary>
        public event InterferenceSignalsActionDelegate InterferenceSignalsChanged;

        private System.ComponentModel.IContainer components = null;

        Button btnEditGpsConstellation;
        Button btnEditGlonassConstellation;
        public NumericCtrl numericElevationMask;
        public Label labelElevMask;

        public PropertyGrid propGridMps;
        public PropertyGrid propGridInt;

        private TableLayoutPanel tableLayoutPanelSignals;

        public GroupBox groupBoxMp;
        public GroupBox groupBoxInt;

        private TableLayoutPanel tableLayoutPanel6;
        public Label signalsLabelGps;
        public NumericCtrl signalsGpsCount;
        public CheckBox signalsGpsAuto;
        public Label signalsLabelGlonass;
        public NumericCtrl signalsGlonassCount;
        public CheckBox signalsGlonassAuto;
        
        public Label signalsLabelGalileo;
        public NumericCtrl signalsGalileoCount;
        public CheckBox signalsGalileoAuto;
        public Label signalsLabelBeidou;
        public NumericCtrl signalsBeidouCount;
        public CheckBox signalsBeidouAuto;
        public Label signalsLabelSbas;
        public TextBox signalsSbasSatellites;
        public GroupBox signalsGroupBox;
        public CheckBox signalsGpsL1CA;
        public CheckBox signalsGpsL1P;
        public CheckBox signalsGpsL2C;
        public CheckBox signalsGpsL2P;
        public CheckBox signalsGpsL5;
        public CheckBox signalsGpsPseudoY;

        public CheckBox signalsGlonassL1;
        public CheckBox signalsGlonassL2;
        private CheckBox checkBoxRandomMpCp;

        public CheckBox signalsGalileoE1;        
        public CheckBox signalsGalileoE5a;
        public CheckBox signalsGalileoE5b;

        public CheckBox signalsBeidouB1;
        public CheckBox signalsBeidouB2;
        private FlowLayoutPanel flowLayoutPanel2;
        public Label signalsLabelQzss;
        public NumericCtrl signalsQzssCount;
        public CheckBox signalsQzssL1CA;
        public CheckBox signalsQzssAuto;
        public CheckBox signalsQzssL1SAIF;
        public CheckBox signalsQzssL2C;
        public CheckBox signalsQzssL5;
        public Label signalsLabelIrnss;
        public NumericCtrl signalsIrnssCount;
        public CheckBox signalsIrnssAuto;
        public CheckBox signalsIrnssL5;
        
        GroupBox groupBoxPropagationEnvironment;
        public GsgEventEditorPropEnv propagationEnvironmentEditor;
        private GroupBox groupBoxOtherParameters;
        private TableLayoutPanel tableLayoutPanel1;
        private CheckBox checkBoxDisableSignalPowerOffsets;
        public CheckBox signalsGalileoE6;
        private Button btnEditSbasSatellitesList;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label labelGpsToUtcOffset;
        private ComboBox comboBoxGpsToUtcOffset;
        public CheckBox signalsSbasL1;
        public CheckBox signalsSbasL5;
        public CheckBox signalsBeidouB1C;
        public CheckBox signalsBeidouB2a;
        public CheckBox signalsBeidouB3;
        public CheckBox signalsGpsL1C;

        /// <summary>
        /// Helpers that receive this control in the constructor; most lifecycle calls are passed on
        /// to them.
        /// </summary>
        readonly ScenSignalsSvData _svsData;
        readonly ScenMultipathGrid _mpsData;
        readonly ScenInterferenceGrid _insData;

        public ScenUcSignals() : base()
        {
            InitializeComponent();

            // Built only after InitializeComponent, so every child control already exists when the
            // helpers are handed this control.
            _svsData = new ScenSignalsSvData(this);
            _mpsData = new ScenMultipathGrid(this);
            _insData = new ScenInterferenceGrid(this);

            // Wired here rather than in InitializeComponent, so these two handlers only start
            // firing once the helpers exist.
            propagationEnvironmentEditor.Changed += OnPropagationEnvironmentChanged;

            checkBoxDisableSignalPowerOffsets.CheckedChanged += OnDisableSignalPowerOffsetsChanged;

            //Init ComboBox
            comboBoxGpsToUtcOffset.Items.Add("Auto");
            // After "Auto" and "Rinex" the loop adds "0" to "30", 33 items in all; UpdateView
            // selects by matching the parameter's string form against these texts.
            comboBoxGpsToUtcOffset.Items.Add("Rinex");
            for (var i = 0; i <= 30; i++) 
                comboBoxGpsToUtcOffset.Items.Add(IntConverter.ToString(i));
        }

        protected override void Localize()
        {
            // Helpers are localized first, then this control's own captions.
            _svsData.Localize();
            _mpsData.Localize();
            _insData.Localize();

            checkBoxRandomMpCp.Text = GsgUiTranslation.ScenRandomMpCP();

            // The translated caption is a format string into which the translated GNSS name is
            // inserted, so both buttons share one text pattern.
            btnEditGpsConstellation.Text = 
                string.Format(GsgUiTranslation.ScenarioSignalsBtnEditConstellation(),
                    GnssTranslation.Translate(GnssDescription.GetName(GnssType.Gps)));

            btnEditGlonassConstellation.Text =
                string.Format(GsgUiTranslation.ScenarioSignalsBtnEditConstellation(),
                    GnssTranslation.Translate(GnssDescription.GetName(GnssType.Glonass)));

            groupBoxPropagationEnvironment.Text = GsgUiTranslation.ScenPropagationEnvironment();
            groupBoxOtherParameters.Text = GsgUiTranslation.ScenOtherParameters();

            checkBoxDisableSignalPowerOffsets.Text = GsgUiTranslation.ScenDisableGnssPowerOffsets();

            labelGpsToUtcOffset.Text = GsgUiTranslation.ScenGpsToUtcOffset();
        }

        protected override void SetNumericRanges()
        {
            // Only the satellite-data helper has numeric ranges to set; the grid helpers take no
            // part here.
            _svsData.SetNumericRanges();
        }

        protected override void InitToolTips()
        {           
            _svsData.InitToolTips();
            _mpsData.InitToolTips();
            _insData.InitToolTips();

            GlobalToolTip.Add(checkBoxRandomMpCp, GsgUiTranslation.ScenRandomMpCPDescr());
        }

        /// <summary>
        /// Only the satellite-data helper reacts to parameters being initialized.
        /// </summary>
        protected override void OnParametersInitialized()
        {
            _svsData.OnParametersInitialized();
        }

       

        protected override void UpdateView(UpdateViewMode mode = UpdateViewMode.Update)
        {           
            // Helpers copy Params into their controls first; the remaining lines cover the
            // controls this class owns.
            _svsData.DataToView();
            _mpsData.DataToView();
            _insData.DataToView();

            // Assigning Checked raises CheckedChanged when the value differs, so this also runs
            // OnRandomMpCpCheckedChanged, which writes the same value back and calls
            // FireParamsChanged.
            checkBoxRandomMpCp.Checked = Params.SignalsRandomMpCp.Value == ScenRandomMpCp.On;

            // Only mode 1 shows as checked; any other stored value shows unchecked, and toggling
            // the box writes back only 1 or 0.
            checkBoxDisableSignalPowerOffsets.Checked = Params.GnssSignalPowerOffsetMode.Value == 1;

            comboBoxGpsToUtcOffset.SelectedItem = Params.GpsToUtcOffset.ValueToString();

            // The stored environment is turned into an event string and parsed by the event type,
            // so the event editor's own parser loads it; the reverse path is
            // OnPropagationEnvironmentChanged.
            GsgEventPropEnv propEnv = new GsgEventPropEnv();
            propEnv.Parse(Params.PropagationEnvironment.MakeFakeEventString());
            propagationEnvironmentEditor.EventToView(propEnv);
        }

        ///////////////////////////////////////////////////////////////
        ///
        /// ВНЕШНИЕ ВЫЗОВЫ
        /// ==============
        /// 
       
        public void UpdateControlsEnableState()
        {
            // Asks both grid helpers to refresh their button enable states; it is called after
            // signal data or grid selection changes.
            _mpsData.UpdateButtonsEnableState();
            _insData.UpdateButtonsEnableState();
        }
                  
        ///////////////////////////////////////////////////////////////
        ///
        /// СОБЫТИЯ
        /// =======
        /// 

        void OnControlEnter(object sender, EventArgs e)
        {
            // Forwards the Enter event of the elevation mask to the single-argument OnControlEnter
            // overload.
            OnControlEnter(sender);
        }

        /// <summary>
        /// Shared handler for every signal checkbox, count, Auto box and the elevation mask. The
        /// helper applies the change first, then button states are refreshed, then the change
        /// notification fires.
        /// </summary>
        private void OnSvDataChanged(object sender, EventArgs e)
        {
            _svsData.OnChanged(sender, e);

            UpdateControlsEnableState();
            FireParamsChanged();
        }

        private void OnPgSelectedChanged(object s, SelectedGridItemChangedEventArgs e)
        {                      
            UpdateControlsEnableState();     
        }

        /// <summary>
        /// Both property grids use this handler; the sender decides which helper applies the edit.
        /// </summary>
        private void OnPgPropValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Надо обновить грид с параметрами
            // 
            if (s == propGridMps)
            {
                _mpsData.OnPropGridValueChanged(); 
            }
            else if (s == propGridInt)
            {               
                _insData.OnPropGridValueChanged();
                // Fired after the interference helper has applied the edit, so subscribers see the
                // updated jammer list.
                InterferenceSignalsChanged();
                propGridInt.Refresh();
            }
        }

        private void OnRandomMpCpCheckedChanged(object sender, EventArgs e)
        {
            // Maps the checkbox onto the two-valued ScenRandomMpCp setting.
            Params.SignalsRandomMpCp.Value = checkBoxRandomMpCp.Checked
                ? ScenRandomMpCp.On
                : ScenRandomMpCp.Off;

            FireParamsChanged();
        }

        private void OnDisableSignalPowerOffsetsChanged(object sender, EventArgs e)
        {
            Params.GnssSignalPowerOffsetMode.Value = checkBoxDisableSignalPowerOffsets.Checked
                ? 1
                : 0;

            FireParamsChanged();
        }

       

        /// <summary>
        /// Passes the call to the interference helper, which owns the jammer data shown in
        /// propGridInt.
        /// </summary>
        public List<GisJammer> GetJammers()
        {
            return _insData.GetJammers();
        }

        /// <summary>
        /// Opens the constellation dialog seeded with the current and default constellations. On
        /// OK, the new constellation is stored on the default-satellite parameter and on every
        /// series parameter, so all of them share one object. On cancel, the input constellation
        /// comes back unchanged and nothing is notified. Callers always assign the result back to
        /// Params.
        /// </summary>
        private SatelliteConstellation DoEditConstellation(
            SatelliteConstellation defaultConstellation,
            SatelliteConstellation constellation,
            ScenParamDefaultSatelliteType paramDefaultSatelliteType,
            IEnumerable<ScenParamSatelliteSeries> paramSatelliteSeries)
        {
            var frmToConstellation = new ConstellationEditorDialog(constellation, defaultConstellation);
            
            if (frmToConstellation.ShowDialog(this) == DialogResult.OK)
            {
                constellation = frmToConstellation.GetConstellation();
                paramDefaultSatelliteType.Constellation = constellation;

                foreach (var paramSeries in paramSatelliteSeries)
                    paramSeries.Constellation = constellation;
                
                FireParamsChanged();                
            }

            return constellation;            
        }

        private void OnBtnEditGpsConstellation(object sender, EventArgs e)
        {
            // The GPS default constellation is passed so the dialog can offer it next to the
            // current one.
            Params.ConstellationGps = DoEditConstellation(
                SatelliteConstellation.CreateDefaultGpsConstellation(),
                Params.ConstellationGps,
                Params.ScenParamDefaultGpsSv,
                Params.ScenParamGpsSv );                            
        }

        private void OnBtnEditGlonassConstellation(object sender, EventArgs e)
        {
            Params.ConstellationGlonass = DoEditConstellation(
                SatelliteConstellation.CreateDefaultGlonassConstellation(),
                Params.ConstellationGlonass,
                Params.ScenParamDefaultGlonassSv,
                Params.ScenParamGlonassSv);            
        }

        private void OnPropagationEnvironmentChanged(object sender, EventArgs e)
        {
            // The editor's parameter string is parsed into Params; this is the reverse of the
            // fake-event parsing in UpdateView.
            Params.PropagationEnvironment.StringToValue(propagationEnvironmentEditor.ParametersString);
            FireParamsChanged();
        }

        /// <summary>
        /// Edits the SBAS satellite list in a modal dialog. Nothing changes unless the user
        /// confirms with OK.
        /// </summary>
        private void OnBtnEditSbasSatellitesList(object sender, EventArgs e)
        {
            var ds = new FormSbasSatellitesList();

            ds.SetSbasSatellites(Params.SignalsSbas);

            var dr = ds.ShowDialog(this);

            if (dr == DialogResult.OK)
            {
                // A fresh parameter object receives the dialog's list, which is then copied into
                // Params through its string form.
                var temp = new ScenParamSignalsSbas();

                ds.GetSbasSatellites(ref temp);

                Params.SignalsSbas.StringToValue(temp.ValueToString());

                // With an empty list, both SBAS band flags are cleared, so no band stays enabled
                // without satellites.
                if (temp.SatellitesCount == 0)
                {
                    Params.SbasL1.Value = 0;
                    Params.SbasL5.Value = 0;
                }

                // Refreshes the satellite controls so the list text and the cleared band
                // checkboxes show the new state before the change notification.
                _svsData.DataToView();
                FireParamsChanged();
            }

        }

        private void comboBoxGpsToUtcOffset_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With DropDownList style, Text is the selected item, so "Auto", "Rinex" or a number
            // from 0 to 30 is parsed.
            Params.GpsToUtcOffset.StringToValue(comboBoxGpsToUtcOffset.Text);
            FireParamsChanged();
        }

        /// <summary>
        /// Standard dispose pattern: the designer container is disposed only on explicit disposal
        /// and when it exists, then the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. An outer two-column table puts the GNSS signals box across both
        /// columns, propagation environment and other parameters in the second row, and the
        /// interference and multipath grids in the third. An inner 11-column table has one row per
        /// system, SBAS last: label, count from 0 to 100, Auto box, band checkboxes, and
        /// constellation buttons in column 10. Every signal control feeds OnSvDataChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelSignals = new TableLayoutPanel();
            this.signalsGroupBox = new GroupBox();
            this.tableLayoutPanel6 = new TableLayoutPanel();
            this.signalsGpsL1C = new CheckBox();
            this.signalsBeidouB2 = new CheckBox();
            this.signalsBeidouB1 = new CheckBox();
            this.signalsGalileoE5b = new CheckBox();
            this.signalsGalileoE5a = new CheckBox();
            this.signalsGalileoE1 = new CheckBox();
            this.signalsGlonassL2 = new CheckBox();
            this.signalsGlonassL1 = new CheckBox();
            this.signalsGpsPseudoY = new CheckBox();
            this.signalsGpsL5 = new CheckBox();
            this.signalsGpsL2P = new CheckBox();
            this.signalsGpsL2C = new CheckBox();
            this.signalsGpsL1P = new CheckBox();
            this.signalsGpsL1CA = new CheckBox();
            this.signalsLabelGps = new Label();
            this.signalsGpsCount = new NumericCtrl();
            this.signalsGpsAuto = new CheckBox();
            this.signalsLabelGlonass = new Label();
            this.signalsGlonassCount = new NumericCtrl();
            this.signalsGlonassAuto = new CheckBox();
            this.signalsLabelGalileo = new Label();
            this.signalsGalileoCount = new NumericCtrl();
            this.signalsGalileoAuto = new CheckBox();
            this.signalsLabelBeidou = new Label();
            this.signalsBeidouCount = new NumericCtrl();
            this.signalsBeidouAuto = new CheckBox();
            this.signalsLabelSbas = new Label();
            this.signalsLabelQzss = new Label();
            this.signalsSbasSatellites = new TextBox();
            this.signalsQzssCount = new NumericCtrl();
            this.signalsQzssL1CA = new CheckBox();
            this.signalsQzssAuto = new CheckBox();
            this.btnEditGpsConstellation = new Button();
            this.btnEditGlonassConstellation = new Button();
            this.signalsQzssL1SAIF = new CheckBox();
            this.signalsQzssL2C = new CheckBox();
            this.signalsQzssL5 = new CheckBox();
            this.signalsLabelIrnss = new Label();
            this.signalsIrnssCount = new NumericCtrl();
            this.signalsIrnssAuto = new CheckBox();
            this.signalsIrnssL5 = new CheckBox();
            this.signalsGalileoE6 = new CheckBox();
            this.btnEditSbasSatellitesList = new Button();
            this.signalsSbasL1 = new CheckBox();
            this.signalsSbasL5 = new CheckBox();
            this.signalsBeidouB1C = new CheckBox();
            this.signalsBeidouB2a = new CheckBox();
            this.signalsBeidouB3 = new CheckBox();
            this.groupBoxPropagationEnvironment = new GroupBox();
            this.propagationEnvironmentEditor = new GsgEventEditorPropEnv();
            this.groupBoxMp = new GroupBox();
            this.propGridMps = new PropertyGrid();
            this.groupBoxInt = new GroupBox();
            this.propGridInt = new PropertyGrid();
            this.groupBoxOtherParameters = new GroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.labelElevMask = new Label();
            this.numericElevationMask = new NumericCtrl();
            this.checkBoxRandomMpCp = new CheckBox();
            this.checkBoxDisableSignalPowerOffsets = new CheckBox();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.labelGpsToUtcOffset = new Label();
            this.comboBoxGpsToUtcOffset = new ComboBox();
            this.tableLayoutPanelSignals.SuspendLayout();
            this.signalsGroupBox.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.signalsGpsCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.signalsGlonassCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.signalsGalileoCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.signalsBeidouCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.signalsQzssCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.signalsIrnssCount)).BeginInit();
            this.groupBoxPropagationEnvironment.SuspendLayout();
            this.groupBoxMp.SuspendLayout();
            this.groupBoxInt.SuspendLayout();
            this.groupBoxOtherParameters.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericElevationMask)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelSignals
            // 
            this.tableLayoutPanelSignals.AutoScroll = true;
            this.tableLayoutPanelSignals.AutoSize = true;
            this.tableLayoutPanelSignals.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelSignals.ColumnCount = 2;
            this.tableLayoutPanelSignals.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelSignals.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelSignals.Controls.Add(this.signalsGroupBox, 0, 0);
            this.tableLayoutPanelSignals.Controls.Add(this.groupBoxPropagationEnvironment, 0, 1);
            this.tableLayoutPanelSignals.Controls.Add(this.groupBoxMp, 1, 2);
            this.tableLayoutPanelSignals.Controls.Add(this.groupBoxInt, 0, 2);
            this.tableLayoutPanelSignals.Controls.Add(this.groupBoxOtherParameters, 1, 1);
            this.tableLayoutPanelSignals.Dock = DockStyle.Fill;
            this.tableLayoutPanelSignals.Location = new Point(0, 0);
            this.tableLayoutPanelSignals.Name = "tableLayoutPanelSignals";
            this.tableLayoutPanelSignals.RowCount = 3;
            this.tableLayoutPanelSignals.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelSignals.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelSignals.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelSignals.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelSignals.Size = new Size(937, 576);
            this.tableLayoutPanelSignals.TabIndex = 1;
            // 
            // signalsGroupBox
            // 
            this.signalsGroupBox.AutoSize = true;
            this.signalsGroupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelSignals.SetColumnSpan(this.signalsGroupBox, 2);
            this.signalsGroupBox.Controls.Add(this.tableLayoutPanel6);
            this.signalsGroupBox.Dock = DockStyle.Fill;
            this.signalsGroupBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.signalsGroupBox.Location = new Point(3, 3);
            this.signalsGroupBox.Name = "signalsGroupBox";
            this.signalsGroupBox.Size = new Size(931, 228);
            this.signalsGroupBox.TabIndex = 503;
            this.signalsGroupBox.TabStop = false;
            this.signalsGroupBox.Text = "GNSS signals";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.ColumnCount = 11;
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel6.Controls.Add(this.signalsGpsL1C, 5, 0);
            this.tableLayoutPanel6.Controls.Add(this.signalsBeidouB2, 4, 3);
            this.tableLayoutPanel6.Controls.Add(this.signalsBeidouB1, 3, 3);
            this.tableLayoutPanel6.Controls.Add(this.signalsGalileoE5b, 5, 2);
            this.tableLayoutPanel6.Controls.Add(this.signalsGalileoE5a, 4, 2);
            this.tableLayoutPanel6.Controls.Add(this.signalsGalileoE1, 3, 2);
            this.tableLayoutPanel6.Controls.Add(this.signalsGlonassL2, 4, 1);
            this.tableLayoutPanel6.Controls.Add(this.signalsGlonassL1, 3, 1);
            this.tableLayoutPanel6.Controls.Add(this.signalsGpsPseudoY, 9, 0);
            this.tableLayoutPanel6.Controls.Add(this.signalsGpsL5, 8, 0);
            this.tableLayoutPanel6.Controls.Add(this.signalsGpsL2P, 7, 0);
            this.tableLayoutPanel6.Controls.Add(this.signalsGpsL2C, 6, 0);
            this.tableLayoutPanel6.Controls.Add(this.signalsGpsL1P, 4, 0);
            this.tableLayoutPanel6.Controls.Add(this.signalsGpsL1CA, 3, 0);
            this.tableLayoutPanel6.Controls.Add(this.signalsLabelGps, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.signalsGpsCount, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.signalsGpsAuto, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.signalsLabelGlonass, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.signalsGlonassCount, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.signalsGlonassAuto, 2, 1);
            this.tableLayoutPanel6.Controls.Add(this.signalsLabelGalileo, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.signalsGalileoCount, 1, 2);
            this.tableLayoutPanel6.Controls.Add(this.signalsGalileoAuto, 2, 2);
            this.tableLayoutPanel6.Controls.Add(this.signalsLabelBeidou, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.signalsBeidouCount, 1, 3);
            this.tableLayoutPanel6.Controls.Add(this.signalsBeidouAuto, 2, 3);
            this.tableLayoutPanel6.Controls.Add(this.signalsLabelSbas, 0, 6);
            this.tableLayoutPanel6.Controls.Add(this.signalsLabelQzss, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.signalsSbasSatellites, 1, 6);
            this.tableLayoutPanel6.Controls.Add(this.signalsQzssCount, 1, 4);
            this.tableLayoutPanel6.Controls.Add(this.signalsQzssL1CA, 3, 4);
            this.tableLayoutPanel6.Controls.Add(this.signalsQzssAuto, 2, 4);
            this.tableLayoutPanel6.Controls.Add(this.btnEditGpsConstellation, 10, 0);
            this.tableLayoutPanel6.Controls.Add(this.btnEditGlonassConstellation, 10, 1);
            this.tableLayoutPanel6.Controls.Add(this.signalsQzssL1SAIF, 4, 4);
            this.tableLayoutPanel6.Controls.Add(this.signalsQzssL2C, 5, 4);
            this.tableLayoutPanel6.Controls.Add(this.signalsQzssL5, 6, 4);
            this.tableLayoutPanel6.Controls.Add(this.signalsLabelIrnss, 0, 5);
            this.tableLayoutPanel6.Controls.Add(this.signalsIrnssCount, 1, 5);
            this.tableLayoutPanel6.Controls.Add(this.signalsIrnssAuto, 2, 5);
            this.tableLayoutPanel6.Controls.Add(this.signalsIrnssL5, 3, 5);
            this.tableLayoutPanel6.Controls.Add(this.signalsGalileoE6, 6, 2);
            this.tableLayoutPanel6.Controls.Add(this.btnEditSbasSatellitesList, 2, 6);
            this.tableLayoutPanel6.Controls.Add(this.signalsSbasL1, 3, 6);
            this.tableLayoutPanel6.Controls.Add(this.signalsSbasL5, 4, 6);
            this.tableLayoutPanel6.Controls.Add(this.signalsBeidouB1C, 5, 3);
            this.tableLayoutPanel6.Controls.Add(this.signalsBeidouB2a, 6, 3);
            this.tableLayoutPanel6.Controls.Add(this.signalsBeidouB3, 7, 3);
            this.tableLayoutPanel6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tableLayoutPanel6.Location = new Point(3, 18);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 7;
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6.Size = new Size(883, 191);
            this.tableLayoutPanel6.TabIndex = 503;
            // 
            // signalsGpsL1C
            // 
            this.signalsGpsL1C.Anchor = AnchorStyles.Left;
            this.signalsGpsL1C.AutoSize = true;
            this.signalsGpsL1C.Location = new Point(410, 6);
            this.signalsGpsL1C.Name = "signalsGpsL1C";
            this.signalsGpsL1C.Size = new Size(48, 17);
            this.signalsGpsL1C.TabIndex = 708;
            this.signalsGpsL1C.Text = "L1 C";
            this.signalsGpsL1C.UseVisualStyleBackColor = true;
            this.signalsGpsL1C.CheckedChanged += OnSvDataChanged;
            // 
            // signalsBeidouB2
            // 
            this.signalsBeidouB2.Anchor = AnchorStyles.Left;
            this.signalsBeidouB2.AutoSize = true;
            this.signalsBeidouB2.Location = new Point(340, 88);
            this.signalsBeidouB2.Name = "signalsBeidouB2";
            this.signalsBeidouB2.Size = new Size(39, 17);
            this.signalsBeidouB2.TabIndex = 404;
            this.signalsBeidouB2.Text = "B2";
            this.signalsBeidouB2.UseVisualStyleBackColor = true;
            this.signalsBeidouB2.CheckedChanged += OnSvDataChanged;
            // 
            // signalsBeidouB1
            // 
            this.signalsBeidouB1.Anchor = AnchorStyles.Left;
            this.signalsBeidouB1.AutoSize = true;
            this.signalsBeidouB1.Location = new Point(274, 88);
            this.signalsBeidouB1.Name = "signalsBeidouB1";
            this.signalsBeidouB1.Size = new Size(39, 17);
            this.signalsBeidouB1.TabIndex = 403;
            this.signalsBeidouB1.Text = "B1";
            this.signalsBeidouB1.UseVisualStyleBackColor = true;
            this.signalsBeidouB1.CheckedChanged += OnSvDataChanged;
            // 
            // signalsGalileoE5b
            // 
            this.signalsGalileoE5b.Anchor = AnchorStyles.Left;
            this.signalsGalileoE5b.AutoSize = true;
            this.signalsGalileoE5b.Location = new Point(410, 62);
            this.signalsGalileoE5b.Name = "signalsGalileoE5b";
            this.signalsGalileoE5b.Size = new Size(45, 17);
            this.signalsGalileoE5b.TabIndex = 305;
            this.signalsGalileoE5b.Text = "E5b";
            this.signalsGalileoE5b.UseVisualStyleBackColor = true;
            this.signalsGalileoE5b.CheckedChanged += OnSvDataChanged;
            // 
            // signalsGalileoE5a
            // 
            this.signalsGalileoE5a.Anchor = AnchorStyles.Left;
            this.signalsGalileoE5a.AutoSize = true;
            this.signalsGalileoE5a.Location = new Point(340, 62);
            this.signalsGalileoE5a.Name = "signalsGalileoE5a";
            this.signalsGalileoE5a.Size = new Size(45, 17);
            this.signalsGalileoE5a.TabIndex = 304;
            this.signalsGalileoE5a.Text = "E5a";
            this.signalsGalileoE5a.UseVisualStyleBackColor = true;
            this.signalsGalileoE5a.CheckedChanged += OnSvDataChanged;
            // 
            // signalsGalileoE1
            // 
            this.signalsGalileoE1.Anchor = AnchorStyles.Left;
            this.signalsGalileoE1.AutoSize = true;
            this.signalsGalileoE1.Location = new Point(274, 62);
            this.signalsGalileoE1.Name = "signalsGalileoE1";
            this.signalsGalileoE1.Size = new Size(39, 17);
            this.signalsGalileoE1.TabIndex = 303;
            this.signalsGalileoE1.Text = "E1";
            this.signalsGalileoE1.UseVisualStyleBackColor = true;
            this.signalsGalileoE1.CheckedChanged += OnSvDataChanged;
            // 
            // signalsGlonassL2
            // 
            this.signalsGlonassL2.Anchor = AnchorStyles.Left;
            this.signalsGlonassL2.AutoSize = true;
            this.signalsGlonassL2.Location = new Point(340, 35);
            this.signalsGlonassL2.Name = "signalsGlonassL2";
            this.signalsGlonassL2.Size = new Size(38, 17);
            this.signalsGlonassL2.TabIndex = 204;
            this.signalsGlonassL2.Text = "L2";
            this.signalsGlonassL2.UseVisualStyleBackColor = true;
            this.signalsGlonassL2.CheckedChanged += OnSvDataChanged;
            // 
            // signalsGlonassL1
            // 
            this.signalsGlonassL1.Anchor = AnchorStyles.Left;
            this.signalsGlonassL1.AutoSize = true;
            this.signalsGlonassL1.Location = new Point(274, 35);
            this.signalsGlonassL1.Name = "signalsGlonassL1";
            this.signalsGlonassL1.Size = new Size(38, 17);
            this.signalsGlonassL1.TabIndex = 203;
            this.signalsGlonassL1.Text = "L1";
            this.signalsGlonassL1.UseVisualStyleBackColor = true;
            this.signalsGlonassL1.CheckedChanged += OnSvDataChanged;
            // 
            // signalsGpsPseudoY
            // 
            this.signalsGpsPseudoY.Anchor = AnchorStyles.Left;
            this.signalsGpsPseudoY.AutoSize = true;
            this.signalsGpsPseudoY.Location = new Point(616, 6);
            this.signalsGpsPseudoY.Name = "signalsGpsPseudoY";
            this.signalsGpsPseudoY.Size = new Size(72, 17);
            this.signalsGpsPseudoY.TabIndex = 108;
            this.signalsGpsPseudoY.Text = "Pseudo-Y";
            this.signalsGpsPseudoY.UseVisualStyleBackColor = true;
            this.signalsGpsPseudoY.CheckedChanged += OnSvDataChanged;
            // 
            // signalsGpsL5
            // 
            this.signalsGpsL5.Anchor = AnchorStyles.Left;
            this.signalsGpsL5.AutoSize = true;
            this.signalsGpsL5.Location = new Point(572, 6);
            this.signalsGpsL5.Name = "signalsGpsL5";
            this.signalsGpsL5.Size = new Size(38, 17);
            this.signalsGpsL5.TabIndex = 107;
            this.signalsGpsL5.Text = "L5";
            this.signalsGpsL5.UseVisualStyleBackColor = true;
            this.signalsGpsL5.CheckedChanged += OnSvDataChanged;
            // 
            // signalsGpsL2P
            // 
            this.signalsGpsL2P.Anchor = AnchorStyles.Left;
            this.signalsGpsL2P.AutoSize = true;
            this.signalsGpsL2P.Location = new Point(518, 6);
            this.signalsGpsL2P.Name = "signalsGpsL2P";
            this.signalsGpsL2P.Size = new Size(48, 17);
            this.signalsGpsL2P.TabIndex = 106;
            this.signalsGpsL2P.Text = "L2 P";
            this.signalsGpsL2P.UseVisualStyleBackColor = true;
            this.signalsGpsL2P.CheckedChanged += OnSvDataChanged;
            // 
            // signalsGpsL2C
            // 
            this.signalsGpsL2C.Anchor = AnchorStyles.Left;
            this.signalsGpsL2C.AutoSize = true;
            this.signalsGpsL2C.Location = new Point(464, 6);
            this.signalsGpsL2C.Name = "signalsGpsL2C";
            this.signalsGpsL2C.Size = new Size(48, 17);
            this.signalsGpsL2C.TabIndex = 105;
            this.signalsGpsL2C.Text = "L2 C";
            this.signalsGpsL2C.UseVisualStyleBackColor = true;
            this.signalsGpsL2C.CheckedChanged += OnSvDataChanged;
            // 
            // signalsGpsL1P
            // 
            this.signalsGpsL1P.Anchor = AnchorStyles.Left;
            this.signalsGpsL1P.AutoSize = true;
            this.signalsGpsL1P.Location = new Point(340, 6);
            this.signalsGpsL1P.Name = "signalsGpsL1P";
            this.signalsGpsL1P.Size = new Size(48, 17);
            this.signalsGpsL1P.TabIndex = 104;
            this.signalsGpsL1P.Text = "L1 P";
            this.signalsGpsL1P.UseVisualStyleBackColor = true;
            this.signalsGpsL1P.CheckedChanged += OnSvDataChanged;
            // 
            // signalsGpsL1CA
            // 
            this.signalsGpsL1CA.Anchor = AnchorStyles.Left;
            this.signalsGpsL1CA.AutoSize = true;
            this.signalsGpsL1CA.Location = new Point(274, 6);
            this.signalsGpsL1CA.Name = "signalsGpsL1CA";
            this.signalsGpsL1CA.Size = new Size(60, 17);
            this.signalsGpsL1CA.TabIndex = 103;
            this.signalsGpsL1CA.Text = "L1 C/A";
            this.signalsGpsL1CA.UseVisualStyleBackColor = true;
            this.signalsGpsL1CA.CheckedChanged += OnSvDataChanged;
            // 
            // signalsLabelGps
            // 
            this.signalsLabelGps.Anchor = AnchorStyles.Right;
            this.signalsLabelGps.AutoSize = true;
            this.signalsLabelGps.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.signalsLabelGps.Location = new Point(32, 8);
            this.signalsLabelGps.Name = "signalsLabelGps";
            this.signalsLabelGps.Size = new Size(29, 13);
            this.signalsLabelGps.TabIndex = 0;
            this.signalsLabelGps.Text = "GPS";
            // 
            // signalsGpsCount
            // 
            this.signalsGpsCount.Anchor = AnchorStyles.None;            
            this.signalsGpsCount.DoubleMaximum = 100D;
            this.signalsGpsCount.DoubleMinimum = 0D;
            this.signalsGpsCount.DoubleValue = 0D;
            this.signalsGpsCount.IntMaximum = 100;
            this.signalsGpsCount.IntMinimum = 0;
            this.signalsGpsCount.IntValue = 0;
            this.signalsGpsCount.Location = new Point(67, 4);
            this.signalsGpsCount.Name = "signalsGpsCount";
            this.signalsGpsCount.SelectAllOnEnter = false;
            this.signalsGpsCount.Size = new Size(120, 20);
            this.signalsGpsCount.TabIndex = 101;            
            this.signalsGpsCount.ValueChanged += OnSvDataChanged;
            // 
            // signalsGpsAuto
            // 
            this.signalsGpsAuto.Anchor = AnchorStyles.None;
            this.signalsGpsAuto.AutoSize = true;
            this.signalsGpsAuto.Location = new Point(206, 6);
            this.signalsGpsAuto.Name = "signalsGpsAuto";
            this.signalsGpsAuto.Size = new Size(48, 17);
            this.signalsGpsAuto.TabIndex = 102;
            this.signalsGpsAuto.Text = "Auto";
            this.signalsGpsAuto.UseVisualStyleBackColor = true;
            this.signalsGpsAuto.CheckedChanged += OnSvDataChanged;
            // 
            // signalsLabelGlonass
            // 
            this.signalsLabelGlonass.Anchor = AnchorStyles.Right;
            this.signalsLabelGlonass.AutoSize = true;
            this.signalsLabelGlonass.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.signalsLabelGlonass.Location = new Point(3, 37);
            this.signalsLabelGlonass.Name = "signalsLabelGlonass";
            this.signalsLabelGlonass.Size = new Size(58, 13);
            this.signalsLabelGlonass.TabIndex = 4;
            this.signalsLabelGlonass.Text = "GLONASS";
            // 
            // signalsGlonassCount
            // 
            this.signalsGlonassCount.Anchor = AnchorStyles.None;
            this.signalsGlonassCount.DoubleMaximum = 100D;
            this.signalsGlonassCount.DoubleMinimum = 0D;
            this.signalsGlonassCount.DoubleValue = 0D;
            this.signalsGlonassCount.IntMaximum = 100;
            this.signalsGlonassCount.IntMinimum = 0;
            this.signalsGlonassCount.IntValue = 0;
            this.signalsGlonassCount.Location = new Point(67, 33);
            this.signalsGlonassCount.Name = "signalsGlonassCount";
            this.signalsGlonassCount.SelectAllOnEnter = false;
            this.signalsGlonassCount.Size = new Size(120, 20);
            this.signalsGlonassCount.TabIndex = 201;
            this.signalsGlonassCount.ValueChanged += OnSvDataChanged;
            // 
            // signalsGlonassAuto
            // 
            this.signalsGlonassAuto.Anchor = AnchorStyles.None;
            this.signalsGlonassAuto.AutoSize = true;
            this.signalsGlonassAuto.Location = new Point(206, 35);
            this.signalsGlonassAuto.Name = "signalsGlonassAuto";
            this.signalsGlonassAuto.Size = new Size(48, 17);
            this.signalsGlonassAuto.TabIndex = 202;
            this.signalsGlonassAuto.Text = "Auto";
            this.signalsGlonassAuto.UseVisualStyleBackColor = true;
            this.signalsGlonassAuto.CheckedChanged += OnSvDataChanged;
            // 
            // signalsLabelGalileo
            // 
            this.signalsLabelGalileo.Anchor = AnchorStyles.Right;
            this.signalsLabelGalileo.AutoSize = true;
            this.signalsLabelGalileo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.signalsLabelGalileo.Location = new Point(9, 64);
            this.signalsLabelGalileo.Name = "signalsLabelGalileo";
            this.signalsLabelGalileo.Size = new Size(52, 13);
            this.signalsLabelGalileo.TabIndex = 8;
            this.signalsLabelGalileo.Text = "GALILEO";
            // 
            // signalsGalileoCount
            // 
            this.signalsGalileoCount.Anchor = AnchorStyles.None;
            this.signalsGalileoCount.DoubleMaximum = 100D;
            this.signalsGalileoCount.DoubleMinimum = 0D;
            this.signalsGalileoCount.DoubleValue = 0D;
            this.signalsGalileoCount.IntMaximum = 100;
            this.signalsGalileoCount.IntMinimum = 0;
            this.signalsGalileoCount.IntValue = 0;
            this.signalsGalileoCount.Location = new Point(67, 61);
            this.signalsGalileoCount.Name = "signalsGalileoCount";
            this.signalsGalileoCount.SelectAllOnEnter = false;
            this.signalsGalileoCount.Size = new Size(120, 20);
            this.signalsGalileoCount.TabIndex = 301;
            this.signalsGalileoCount.ValueChanged += OnSvDataChanged;
            // 
            // signalsGalileoAuto
            // 
            this.signalsGalileoAuto.Anchor = AnchorStyles.None;
            this.signalsGalileoAuto.AutoSize = true;
            this.signalsGalileoAuto.Location = new Point(206, 62);
            this.signalsGalileoAuto.Name = "signalsGalileoAuto";
            this.signalsGalileoAuto.Size = new Size(48, 17);
            this.signalsGalileoAuto.TabIndex = 302;
            this.signalsGalileoAuto.Text = "Auto";
            this.signalsGalileoAuto.UseVisualStyleBackColor = true;
            this.signalsGalileoAuto.CheckedChanged += OnSvDataChanged;
            // 
            // signalsLabelBeidou
            // 
            this.signalsLabelBeidou.Anchor = AnchorStyles.Right;
            this.signalsLabelBeidou.AutoSize = true;
            this.signalsLabelBeidou.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.signalsLabelBeidou.Location = new Point(13, 90);
            this.signalsLabelBeidou.Name = "signalsLabelBeidou";
            this.signalsLabelBeidou.Size = new Size(48, 13);
            this.signalsLabelBeidou.TabIndex = 12;
            this.signalsLabelBeidou.Text = "BEIDOU";
            // 
            // signalsBeidouCount
            // 
            this.signalsBeidouCount.Anchor = AnchorStyles.None;
            this.signalsBeidouCount.DoubleMaximum = 100D;
            this.signalsBeidouCount.DoubleMinimum = 0D;
            this.signalsBeidouCount.DoubleValue = 0D;
            this.signalsBeidouCount.IntMaximum = 100;
            this.signalsBeidouCount.IntMinimum = 0;
            this.signalsBeidouCount.IntValue = 0;
            this.signalsBeidouCount.Location = new Point(67, 87);
            this.signalsBeidouCount.Name = "signalsBeidouCount";
            this.signalsBeidouCount.SelectAllOnEnter = false;
            this.signalsBeidouCount.Size = new Size(120, 20);
            this.signalsBeidouCount.TabIndex = 401;
            this.signalsBeidouCount.ValueChanged += OnSvDataChanged;
            // 
            // signalsBeidouAuto
            // 
            this.signalsBeidouAuto.Anchor = AnchorStyles.None;
            this.signalsBeidouAuto.AutoSize = true;
            this.signalsBeidouAuto.Location = new Point(206, 88);
            this.signalsBeidouAuto.Name = "signalsBeidouAuto";
            this.signalsBeidouAuto.Size = new Size(48, 17);
            this.signalsBeidouAuto.TabIndex = 402;
            this.signalsBeidouAuto.Text = "Auto";
            this.signalsBeidouAuto.UseVisualStyleBackColor = true;
            this.signalsBeidouAuto.CheckedChanged += OnSvDataChanged;
            // 
            // signalsLabelSbas
            // 
            this.signalsLabelSbas.Anchor = AnchorStyles.Right;
            this.signalsLabelSbas.AutoSize = true;
            this.signalsLabelSbas.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.signalsLabelSbas.Location = new Point(26, 170);
            this.signalsLabelSbas.Name = "signalsLabelSbas";
            this.signalsLabelSbas.Size = new Size(35, 13);
            this.signalsLabelSbas.TabIndex = 16;
            this.signalsLabelSbas.Text = "SBAS";
            // 
            // signalsLabelQzss
            // 
            this.signalsLabelQzss.Anchor = AnchorStyles.Right;
            this.signalsLabelQzss.AutoSize = true;
            this.signalsLabelQzss.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.signalsLabelQzss.Location = new Point(25, 116);
            this.signalsLabelQzss.Name = "signalsLabelQzss";
            this.signalsLabelQzss.Size = new Size(36, 13);
            this.signalsLabelQzss.TabIndex = 16;
            this.signalsLabelQzss.Text = "QZSS";
            // 
            // signalsSbasSatellites
            // 
            this.signalsSbasSatellites.Anchor = AnchorStyles.None;
            this.signalsSbasSatellites.Location = new Point(67, 166);
            this.signalsSbasSatellites.Name = "signalsSbasSatellites";
            this.signalsSbasSatellites.ReadOnly = true;
            this.signalsSbasSatellites.Size = new Size(120, 20);
            this.signalsSbasSatellites.TabIndex = 701;
            // 
            // signalsQzssCount
            // 
            this.signalsQzssCount.Anchor = AnchorStyles.None;
            this.signalsQzssCount.DoubleMaximum = 100D;
            this.signalsQzssCount.DoubleMinimum = 0D;
            this.signalsQzssCount.DoubleValue = 0D;
            this.signalsQzssCount.IntMaximum = 100;
            this.signalsQzssCount.IntMinimum = 0;
            this.signalsQzssCount.IntValue = 0;
            this.signalsQzssCount.Location = new Point(67, 113);
            this.signalsQzssCount.Name = "signalsQzssCount";
            this.signalsQzssCount.SelectAllOnEnter = false;
            this.signalsQzssCount.Size = new Size(120, 20);
            this.signalsQzssCount.TabIndex = 501;
            this.signalsQzssCount.ValueChanged += OnSvDataChanged;
            // 
            // signalsQzssL1CA
            // 
            this.signalsQzssL1CA.Anchor = AnchorStyles.Left;
            this.signalsQzssL1CA.AutoSize = true;
            this.signalsQzssL1CA.Location = new Point(274, 114);
            this.signalsQzssL1CA.Name = "signalsQzssL1CA";
            this.signalsQzssL1CA.Size = new Size(60, 17);
            this.signalsQzssL1CA.TabIndex = 503;
            this.signalsQzssL1CA.Text = "L1 C/A";
            this.signalsQzssL1CA.UseVisualStyleBackColor = true;
            this.signalsQzssL1CA.CheckedChanged += OnSvDataChanged;
            // 
            // signalsQzssAuto
            // 
            this.signalsQzssAuto.Anchor = AnchorStyles.None;
            this.signalsQzssAuto.AutoSize = true;
            this.signalsQzssAuto.Location = new Point(206, 114);
            this.signalsQzssAuto.Name = "signalsQzssAuto";
            this.signalsQzssAuto.Size = new Size(48, 17);
            this.signalsQzssAuto.TabIndex = 502;
            this.signalsQzssAuto.Text = "Auto";
            this.signalsQzssAuto.UseVisualStyleBackColor = true;
            this.signalsQzssAuto.CheckedChanged += OnSvDataChanged;
            // 
            // btnEditGpsConstellation
            // 
            this.btnEditGpsConstellation.AutoSize = true;
            this.btnEditGpsConstellation.Dock = DockStyle.Fill;
            this.btnEditGpsConstellation.Location = new Point(694, 3);
            this.btnEditGpsConstellation.Name = "btnEditGpsConstellation";
            this.btnEditGpsConstellation.Size = new Size(186, 23);
            this.btnEditGpsConstellation.TabIndex = 109;
            this.btnEditGpsConstellation.Text = "Edit constellation...";
            this.btnEditGpsConstellation.TextAlign = ContentAlignment.MiddleLeft;
            this.btnEditGpsConstellation.UseVisualStyleBackColor = true;
            this.btnEditGpsConstellation.Click += OnBtnEditGpsConstellation;
            // 
            // btnEditGlonassConstellation
            // 
            this.btnEditGlonassConstellation.AutoSize = true;
            this.btnEditGlonassConstellation.Dock = DockStyle.Fill;
            this.btnEditGlonassConstellation.Location = new Point(694, 32);
            this.btnEditGlonassConstellation.Name = "btnEditGlonassConstellation";
            this.btnEditGlonassConstellation.Size = new Size(186, 23);
            this.btnEditGlonassConstellation.TabIndex = 205;
            this.btnEditGlonassConstellation.Text = "Edit constellation...";
            this.btnEditGlonassConstellation.TextAlign = ContentAlignment.MiddleLeft;
            this.btnEditGlonassConstellation.UseVisualStyleBackColor = true;
            this.btnEditGlonassConstellation.Click += OnBtnEditGlonassConstellation;
            // 
            // signalsQzssL1SAIF
            // 
            this.signalsQzssL1SAIF.Anchor = AnchorStyles.Left;
            this.signalsQzssL1SAIF.AutoSize = true;
            this.signalsQzssL1SAIF.Location = new Point(340, 114);
            this.signalsQzssL1SAIF.Name = "signalsQzssL1SAIF";
            this.signalsQzssL1SAIF.Size = new Size(64, 17);
            this.signalsQzssL1SAIF.TabIndex = 504;
            this.signalsQzssL1SAIF.Text = "L1 SAIF";
            this.signalsQzssL1SAIF.UseVisualStyleBackColor = true;
            this.signalsQzssL1SAIF.CheckedChanged += OnSvDataChanged;
            // 
            // signalsQzssL2C
            // 
            this.signalsQzssL2C.Anchor = AnchorStyles.Left;
            this.signalsQzssL2C.AutoSize = true;
            this.signalsQzssL2C.Location = new Point(410, 114);
            this.signalsQzssL2C.Name = "signalsQzssL2C";
            this.signalsQzssL2C.Size = new Size(48, 17);
            this.signalsQzssL2C.TabIndex = 505;
            this.signalsQzssL2C.Text = "L2 C";
            this.signalsQzssL2C.UseVisualStyleBackColor = true;
            this.signalsQzssL2C.CheckedChanged += OnSvDataChanged;
            // 
            // signalsQzssL5
            // 
            this.signalsQzssL5.Anchor = AnchorStyles.Left;
            this.signalsQzssL5.AutoSize = true;
            this.signalsQzssL5.Location = new Point(464, 114);
            this.signalsQzssL5.Name = "signalsQzssL5";
            this.signalsQzssL5.Size = new Size(38, 17);
            this.signalsQzssL5.TabIndex = 506;
            this.signalsQzssL5.Text = "L5";
            this.signalsQzssL5.UseVisualStyleBackColor = true;
            this.signalsQzssL5.CheckedChanged += OnSvDataChanged;
            // 
            // signalsLabelIrnss
            // 
            this.signalsLabelIrnss.Anchor = AnchorStyles.Right;
            this.signalsLabelIrnss.AutoSize = true;
            this.signalsLabelIrnss.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.signalsLabelIrnss.Location = new Point(21, 142);
            this.signalsLabelIrnss.Name = "signalsLabelIrnss";
            this.signalsLabelIrnss.Size = new Size(40, 13);
            this.signalsLabelIrnss.TabIndex = 16;
            this.signalsLabelIrnss.Text = "IRNSS";
            // 
            // signalsIrnssCount
            // 
            this.signalsIrnssCount.Anchor = AnchorStyles.None;
            this.signalsIrnssCount.DoubleMaximum = 100D;
            this.signalsIrnssCount.DoubleMinimum = 0D;
            this.signalsIrnssCount.DoubleValue = 0D;
            this.signalsIrnssCount.IntMaximum = 100;
            this.signalsIrnssCount.IntMinimum = 0;
            this.signalsIrnssCount.IntValue = 0;
            this.signalsIrnssCount.Location = new Point(67, 139);
            this.signalsIrnssCount.Name = "signalsIrnssCount";
            this.signalsIrnssCount.SelectAllOnEnter = false;
            this.signalsIrnssCount.Size = new Size(120, 20);
            this.signalsIrnssCount.TabIndex = 601;
            this.signalsIrnssCount.ValueChanged += OnSvDataChanged;
            // 
            // signalsIrnssAuto
            // 
            this.signalsIrnssAuto.Anchor = AnchorStyles.None;
            this.signalsIrnssAuto.AutoSize = true;
            this.signalsIrnssAuto.Location = new Point(206, 140);
            this.signalsIrnssAuto.Name = "signalsIrnssAuto";
            this.signalsIrnssAuto.Size = new Size(48, 17);
            this.signalsIrnssAuto.TabIndex = 602;
            this.signalsIrnssAuto.Text = "Auto";
            this.signalsIrnssAuto.UseVisualStyleBackColor = true;
            this.signalsIrnssAuto.CheckedChanged += OnSvDataChanged;
            // 
            // signalsIrnssL5
            // 
            this.signalsIrnssL5.Anchor = AnchorStyles.Left;
            this.signalsIrnssL5.AutoSize = true;
            this.signalsIrnssL5.Location = new Point(274, 140);
            this.signalsIrnssL5.Name = "signalsIrnssL5";
            this.signalsIrnssL5.Size = new Size(38, 17);
            this.signalsIrnssL5.TabIndex = 603;
            this.signalsIrnssL5.Text = "L5";
            this.signalsIrnssL5.UseVisualStyleBackColor = true;
            this.signalsIrnssL5.CheckedChanged += OnSvDataChanged;
            // 
            // signalsGalileoE6
            // 
            this.signalsGalileoE6.Anchor = AnchorStyles.Left;
            this.signalsGalileoE6.AutoSize = true;
            this.signalsGalileoE6.Location = new Point(464, 62);
            this.signalsGalileoE6.Name = "signalsGalileoE6";
            this.signalsGalileoE6.Size = new Size(39, 17);
            this.signalsGalileoE6.TabIndex = 306;
            this.signalsGalileoE6.Text = "E6";
            this.signalsGalileoE6.UseVisualStyleBackColor = true;
            this.signalsGalileoE6.CheckedChanged += OnSvDataChanged;
            // 
            // btnEditSbasSatellitesList
            // 
            this.btnEditSbasSatellitesList.Location = new Point(193, 165);
            this.btnEditSbasSatellitesList.Name = "btnEditSbasSatellitesList";
            this.btnEditSbasSatellitesList.Size = new Size(75, 23);
            this.btnEditSbasSatellitesList.TabIndex = 702;
            this.btnEditSbasSatellitesList.Text = "Edit...";
            this.btnEditSbasSatellitesList.UseVisualStyleBackColor = true;
            this.btnEditSbasSatellitesList.Click += OnBtnEditSbasSatellitesList;
            // 
            // signalsSbasL1
            // 
            this.signalsSbasL1.AutoSize = true;
            this.signalsSbasL1.Dock = DockStyle.Fill;
            this.signalsSbasL1.Location = new Point(274, 165);
            this.signalsSbasL1.Name = "signalsSbasL1";
            this.signalsSbasL1.Size = new Size(60, 23);
            this.signalsSbasL1.TabIndex = 703;
            this.signalsSbasL1.Text = "L1";
            this.signalsSbasL1.UseVisualStyleBackColor = true;
            this.signalsSbasL1.CheckedChanged += OnSvDataChanged;
            // 
            // signalsSbasL5
            // 
            this.signalsSbasL5.AutoSize = true;
            this.signalsSbasL5.Dock = DockStyle.Fill;
            this.signalsSbasL5.Location = new Point(340, 165);
            this.signalsSbasL5.Name = "signalsSbasL5";
            this.signalsSbasL5.Size = new Size(64, 23);
            this.signalsSbasL5.TabIndex = 704;
            this.signalsSbasL5.Text = "L5";
            this.signalsSbasL5.UseVisualStyleBackColor = true;
            this.signalsSbasL5.CheckedChanged += OnSvDataChanged;
            // 
            // signalsBeidouB1C
            // 
            this.signalsBeidouB1C.Anchor = AnchorStyles.Left;
            this.signalsBeidouB1C.AutoSize = true;
            this.signalsBeidouB1C.Location = new Point(410, 88);
            this.signalsBeidouB1C.Name = "signalsBeidouB1C";
            this.signalsBeidouB1C.Size = new Size(46, 17);
            this.signalsBeidouB1C.TabIndex = 705;
            this.signalsBeidouB1C.Text = "B1C";
            this.signalsBeidouB1C.UseVisualStyleBackColor = true;
            this.signalsBeidouB1C.CheckedChanged += OnSvDataChanged;
            // 
            // signalsBeidouB2a
            // 
            this.signalsBeidouB2a.Anchor = AnchorStyles.Left;
            this.signalsBeidouB2a.AutoSize = true;
            this.signalsBeidouB2a.Location = new Point(464, 88);
            this.signalsBeidouB2a.Name = "signalsBeidouB2a";
            this.signalsBeidouB2a.Size = new Size(45, 17);
            this.signalsBeidouB2a.TabIndex = 706;
            this.signalsBeidouB2a.Text = "B2a";
            this.signalsBeidouB2a.UseVisualStyleBackColor = true;
            this.signalsBeidouB2a.CheckedChanged += OnSvDataChanged;
            // 
            // signalsBeidouB3
            // 
            this.signalsBeidouB3.Anchor = AnchorStyles.Left;
            this.signalsBeidouB3.AutoSize = true;
            this.signalsBeidouB3.Location = new Point(518, 88);
            this.signalsBeidouB3.Name = "signalsBeidouB3";
            this.signalsBeidouB3.Size = new Size(39, 17);
            this.signalsBeidouB3.TabIndex = 707;
            this.signalsBeidouB3.Text = "B3";
            this.signalsBeidouB3.UseVisualStyleBackColor = true;
            this.signalsBeidouB3.CheckedChanged += OnSvDataChanged;
            // 
            // groupBoxPropagationEnvironment
            // 
            this.groupBoxPropagationEnvironment.Controls.Add(this.propagationEnvironmentEditor);
            this.groupBoxPropagationEnvironment.Dock = DockStyle.Fill;
            this.groupBoxPropagationEnvironment.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxPropagationEnvironment.Location = new Point(3, 237);
            this.groupBoxPropagationEnvironment.Name = "groupBoxPropagationEnvironment";
            this.groupBoxPropagationEnvironment.Size = new Size(462, 124);
            this.groupBoxPropagationEnvironment.TabIndex = 504;
            this.groupBoxPropagationEnvironment.TabStop = false;
            this.groupBoxPropagationEnvironment.Text = "Propagation environment";
            // 
            // propagationEnvironmentEditor
            // 
            this.propagationEnvironmentEditor.AutoSize = true;
            this.propagationEnvironmentEditor.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.propagationEnvironmentEditor.Dock = DockStyle.Fill;
            this.propagationEnvironmentEditor.ElevationObstructionLimit = 0D;
            this.propagationEnvironmentEditor.ElevationSkyLimit = 0D;
            this.propagationEnvironmentEditor.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.propagationEnvironmentEditor.Location = new Point(3, 16);
            this.propagationEnvironmentEditor.Name = "propagationEnvironmentEditor";
            this.propagationEnvironmentEditor.NlosProbability = 0D;
            this.propagationEnvironmentEditor.Size = new Size(456, 105);
            this.propagationEnvironmentEditor.TabIndex = 0;
            // 
            // groupBoxMp
            // 
            this.groupBoxMp.Controls.Add(this.propGridMps);
            this.groupBoxMp.Dock = DockStyle.Fill;
            this.groupBoxMp.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxMp.Location = new Point(471, 367);
            this.groupBoxMp.Name = "groupBoxMp";
            this.groupBoxMp.Size = new Size(463, 206);
            this.groupBoxMp.TabIndex = 400;
            this.groupBoxMp.TabStop = false;
            this.groupBoxMp.Text = "Multipath signals";
            // 
            // propGridMps
            // 
            this.propGridMps.BackColor = SystemColors.ControlLightLight;
            this.propGridMps.CategoryForeColor = SystemColors.InactiveCaptionText;
            this.propGridMps.Dock = DockStyle.Fill;
            this.propGridMps.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.propGridMps.Location = new Point(3, 15);
            this.propGridMps.Margin = new Padding(0);
            this.propGridMps.MinimumSize = new Size(100, 100);
            this.propGridMps.Name = "propGridMps";
            this.propGridMps.PropertySort = PropertySort.NoSort;
            this.propGridMps.Size = new Size(457, 188);
            this.propGridMps.TabIndex = 401;
            this.propGridMps.PropertyValueChanged += OnPgPropValueChanged;
            this.propGridMps.SelectedGridItemChanged += OnPgSelectedChanged;
            // 
            // groupBoxInt
            // 
            this.groupBoxInt.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxInt.Controls.Add(this.propGridInt);
            this.groupBoxInt.Dock = DockStyle.Fill;
            this.groupBoxInt.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxInt.Location = new Point(3, 367);
            this.groupBoxInt.Name = "groupBoxInt";
            this.groupBoxInt.Size = new Size(462, 206);
            this.groupBoxInt.TabIndex = 500;
            this.groupBoxInt.TabStop = false;
            this.groupBoxInt.Text = "Interference signals";
            // 
            // propGridInt
            // 
            this.propGridInt.BackColor = SystemColors.ControlLightLight;
            this.propGridInt.CategoryForeColor = SystemColors.InactiveCaptionText;
            this.propGridInt.Dock = DockStyle.Fill;
            this.propGridInt.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.propGridInt.Location = new Point(3, 15);
            this.propGridInt.Margin = new Padding(0);
            this.propGridInt.MinimumSize = new Size(100, 100);
            this.propGridInt.Name = "propGridInt";
            this.propGridInt.PropertySort = PropertySort.NoSort;
            this.propGridInt.Size = new Size(456, 188);
            this.propGridInt.TabIndex = 301;
            this.propGridInt.PropertyValueChanged += OnPgPropValueChanged;
            this.propGridInt.SelectedGridItemChanged += OnPgSelectedChanged;
            // 
            // groupBoxOtherParameters
            // 
            this.groupBoxOtherParameters.Controls.Add(this.tableLayoutPanel1);
            this.groupBoxOtherParameters.Dock = DockStyle.Fill;
            this.groupBoxOtherParameters.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxOtherParameters.Location = new Point(471, 237);
            this.groupBoxOtherParameters.Name = "groupBoxOtherParameters";
            this.groupBoxOtherParameters.Size = new Size(463, 124);
            this.groupBoxOtherParameters.TabIndex = 505;
            this.groupBoxOtherParameters.TabStop = false;
            this.groupBoxOtherParameters.Text = "Other parameters";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxRandomMpCp, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxDisableSignalPowerOffsets, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 3);
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tableLayoutPanel1.Location = new Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(457, 99);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Anchor = AnchorStyles.Left;
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.labelElevMask);
            this.flowLayoutPanel2.Controls.Add(this.numericElevationMask);
            this.flowLayoutPanel2.Location = new Point(0, 0);
            this.flowLayoutPanel2.Margin = new Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new Size(144, 26);
            this.flowLayoutPanel2.TabIndex = 0;
            // 
            // labelElevMask
            // 
            this.labelElevMask.Anchor = AnchorStyles.Right;
            this.labelElevMask.AutoSize = true;
            this.labelElevMask.Location = new Point(3, 6);
            this.labelElevMask.Name = "labelElevMask";
            this.labelElevMask.Size = new Size(78, 13);
            this.labelElevMask.TabIndex = 301;
            this.labelElevMask.Text = "elevation mask";
            this.labelElevMask.TextAlign = ContentAlignment.TopRight;
            // 
            // numericElevationMask
            // 
            this.numericElevationMask.Anchor = AnchorStyles.Left;            
            this.numericElevationMask.DecimalPlaces = 1;
            this.numericElevationMask.DoubleMaximum = 100D;
            this.numericElevationMask.DoubleMinimum = 0D;
            this.numericElevationMask.DoubleValue = 0D;
            this.numericElevationMask.IntMaximum = 100;
            this.numericElevationMask.IntMinimum = 0;
            this.numericElevationMask.IntValue = 0;
            this.numericElevationMask.Location = new Point(87, 3);
            this.numericElevationMask.Name = "numericElevationMask";
            this.numericElevationMask.SelectAllOnEnter = false;
            this.numericElevationMask.Size = new Size(54, 20);
            this.numericElevationMask.TabIndex = 201;
            this.numericElevationMask.ValueChanged += OnSvDataChanged;
            this.numericElevationMask.Enter += OnControlEnter;
            // 
            // checkBoxRandomMpCp
            // 
            this.checkBoxRandomMpCp.Anchor = AnchorStyles.Left;
            this.checkBoxRandomMpCp.AutoSize = true;
            this.checkBoxRandomMpCp.Location = new Point(3, 29);
            this.checkBoxRandomMpCp.Name = "checkBoxRandomMpCp";
            this.checkBoxRandomMpCp.Size = new Size(188, 17);
            this.checkBoxRandomMpCp.TabIndex = 202;
            this.checkBoxRandomMpCp.Text = "Randomize multipath carrier phase";
            this.checkBoxRandomMpCp.UseVisualStyleBackColor = true;
            this.checkBoxRandomMpCp.CheckedChanged += OnRandomMpCpCheckedChanged;
            // 
            // checkBoxDisableSignalPowerOffsets
            // 
            this.checkBoxDisableSignalPowerOffsets.AutoSize = true;
            this.checkBoxDisableSignalPowerOffsets.Location = new Point(3, 52);
            this.checkBoxDisableSignalPowerOffsets.Name = "checkBoxDisableSignalPowerOffsets";
            this.checkBoxDisableSignalPowerOffsets.Size = new Size(155, 17);
            this.checkBoxDisableSignalPowerOffsets.TabIndex = 203;
            this.checkBoxDisableSignalPowerOffsets.Text = "disable signal power offsets";
            this.checkBoxDisableSignalPowerOffsets.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.labelGpsToUtcOffset);
            this.flowLayoutPanel1.Controls.Add(this.comboBoxGpsToUtcOffset);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.Location = new Point(0, 72);
            this.flowLayoutPanel1.Margin = new Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(457, 27);
            this.flowLayoutPanel1.TabIndex = 204;
            // 
            // labelGpsToUtcOffset
            // 
            this.labelGpsToUtcOffset.Anchor = AnchorStyles.Left;
            this.labelGpsToUtcOffset.AutoSize = true;
            this.labelGpsToUtcOffset.Location = new Point(3, 7);
            this.labelGpsToUtcOffset.Name = "labelGpsToUtcOffset";
            this.labelGpsToUtcOffset.Size = new Size(95, 13);
            this.labelGpsToUtcOffset.TabIndex = 0;
            this.labelGpsToUtcOffset.Text = "GPS-to-UTC offset";
            // 
            // comboBoxGpsToUtcOffset
            // 
            this.comboBoxGpsToUtcOffset.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxGpsToUtcOffset.FormattingEnabled = true;
            this.comboBoxGpsToUtcOffset.Location = new Point(104, 3);
            this.comboBoxGpsToUtcOffset.Name = "comboBoxGpsToUtcOffset";
            this.comboBoxGpsToUtcOffset.Size = new Size(121, 21);
            this.comboBoxGpsToUtcOffset.TabIndex = 205;
            this.comboBoxGpsToUtcOffset.SelectedIndexChanged += comboBoxGpsToUtcOffset_SelectedIndexChanged;
            // 
            // ScenUcSignals
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.tableLayoutPanelSignals);
            this.MinimumSize = new Size(750, 450);
            this.Name = "ScenUcSignals";
            this.Size = new Size(937, 576);
            this.tableLayoutPanelSignals.ResumeLayout(false);
            this.tableLayoutPanelSignals.PerformLayout();
            this.signalsGroupBox.ResumeLayout(false);
            this.signalsGroupBox.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.signalsGpsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.signalsGlonassCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.signalsGalileoCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.signalsBeidouCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.signalsQzssCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.signalsIrnssCount)).EndInit();
            this.groupBoxPropagationEnvironment.ResumeLayout(false);
            this.groupBoxPropagationEnvironment.PerformLayout();
            this.groupBoxMp.ResumeLayout(false);
            this.groupBoxInt.ResumeLayout(false);
            this.groupBoxOtherParameters.ResumeLayout(false);
            this.groupBoxOtherParameters.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericElevationMask)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
