/*
 * Collects the settings for a PDOP search in a modal dialog and returns them as a
 * DopSearchRequest. The form lays out a FieldTupleControl above an OK/Cancel pair. At runtime it
 * hands that control to the nested ParamsUi, which adds the rows and registers the attributed
 * controls with a settings group that AppSettings loads and saves. Once the dialog closes, the
 * caller reads GetSearchRequest, which copies the controls' current values into a new request.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppControls.General;
using TalriTiaAppUtilities.Units;
using TalriTiaNmea.BaseTypes;
using GpstkWrapper;
using WelleVia.Utils.Settings;
using GsgUi.Utils.Settings;

namespace GsgUi.Editors.ScenarioEditor.Tabs.SatellitePreview
{
    public class DopSearchForm : Form
    {
        #region Constructors

        private readonly ParamsUi paramsUi;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Button buttonOk;
        private Button buttonCancel;
        private FieldTupleControl fieldTupleControlSetting;
        private TableLayoutPanel tableLayoutPanel2;

        public DopSearchForm()
        {
            InitializeComponent();
            // In design mode only the designer-built layout exists; ParamsUi, and with it every
            // parameter row and the settings binding, is created only at runtime.
            if (IdeParams.IsDesignMode())
                return;

            paramsUi = new ParamsUi(fieldTupleControlSetting);
            // Giving the buttons a DialogResult makes a click close a form shown with ShowDialog
            // and return that result, so no click handlers are needed.
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Reads whatever the controls hold at the moment of the call, so it belongs after
        /// ShowDialog has returned OK.
        /// </summary>
        public DopSearchRequest GetSearchRequest()
        {
            return paramsUi.GetSearchRequest();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            buttonOk = new Button();
            buttonCancel = new Button();
            tableLayoutPanel2 = new TableLayoutPanel();
            fieldTupleControlSetting = new FieldTupleControl();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            SuspendLayout();

            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 1);
            tableLayoutPanel1.Controls.Add(fieldTupleControlSetting, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(408, 378);
            tableLayoutPanel1.TabIndex = 0;

            buttonOk.Location = new Point(3, 3);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(75, 23);
            buttonOk.TabIndex = 1;
            buttonOk.Text = "ok";
            buttonOk.UseVisualStyleBackColor = true;

            buttonCancel.Location = new Point(84, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "cancel";
            buttonCancel.UseVisualStyleBackColor = true;

            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.Controls.Add(buttonOk, 0, 0);
            tableLayoutPanel2.Controls.Add(buttonCancel, 1, 0);
            tableLayoutPanel2.Dock = DockStyle.Right;
            tableLayoutPanel2.Location = new Point(243, 346);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.Size = new Size(162, 29);
            tableLayoutPanel2.TabIndex = 3;

            fieldTupleControlSetting.AutoSize = true;
            fieldTupleControlSetting.Dock = DockStyle.Fill;
            fieldTupleControlSetting.EmbeddedScrollsEnabled = false;
            fieldTupleControlSetting.Location = new Point(3, 3);
            fieldTupleControlSetting.Name = "fieldTupleControlSetting";
            fieldTupleControlSetting.Size = new Size(402, 337);
            fieldTupleControlSetting.TabIndex = 3;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(408, 378);
            Controls.Add(tableLayoutPanel1);
            Name = "DopSearchForm";
            Text = "DopSearchForm";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            ResumeLayout(false);
        }

        #region Private, static methods

        /// <summary>
        /// The satellite-count panel is the only control field without [UiConfigParam]; the
        /// controls placed inside it carry the attribute themselves.
        /// </summary>
        private class ParamsUi : TupleControlConfigurator
        {
            [UiConfigParam] private readonly ComboBinder<GnssType> gnssComboBinder;
            [UiConfigParam] private readonly NumericCtrl DesiredMinDopValue;
            [UiConfigParam] private readonly NumericCtrl DesiredMaxDopValue;
            private readonly TableLayoutPanel satNumberConstrainsPanel;
            [UiConfigParam] private readonly NumericCtrl minSatellitesCount;
            [UiConfigParam] private readonly NumericCtrl maxSatellitesCount;
            [UiConfigParam] private readonly CheckBox strictMinSatellitesCount;
            [UiConfigParam] private readonly CheckBox checkBoxUseOnlyDurationVisibleSats;
            [UiConfigParam] private readonly CheckBox checkBoxSupressSatelliteVisibilityChange;
            [UiConfigParam] private readonly NumericCtrl variationsCount;

            private readonly UiSettingsGroupWrapper uiSettingsGroupWrapper;


            public ParamsUi(FieldTupleControl control)
                : base(control)
            {
                uiSettingsGroupWrapper = new UiSettingsGroupWrapper("PDopSearchForm");
                satNumberConstrainsPanel = new TableLayoutPanel();
                // One description is shared by both satellite-count controls; the fifth argument
                // is the precision slot, named at the DOP description below, so counts have no
                // decimals.
                var countParams = new ValueDescription(UnitsOfMeasure.None, 8.0, 1.0, 20.0, 0);
                minSatellitesCount = new NumericCtrl();
                maxSatellitesCount = new NumericCtrl();
                UnitsDisplayUtils.ConfigureNumericControl(minSatellitesCount, countParams);
                UnitsDisplayUtils.ConfigureNumericControl(maxSatellitesCount, countParams);
                strictMinSatellitesCount = new CheckBox();
                checkBoxUseOnlyDurationVisibleSats = new CheckBox();
                // Visibility-change suppression starts checked before any stored settings are
                // applied.
                checkBoxSupressSatelliteVisibilityChange = new CheckBox { Checked = true };

                // The five columns are filled in the order Parent is set: Min label, min count,
                // Max label, max count, strict checkbox.
                satNumberConstrainsPanel.ColumnCount = 5;
                satNumberConstrainsPanel.RowCount = 1;
                satNumberConstrainsPanel.AutoSize = true;

                var minLabel = new Label();
                minLabel.Text = @"Min:";
                minLabel.Parent = satNumberConstrainsPanel;
                minLabel.AutoSize = true;
                minLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                minSatellitesCount.Parent = satNumberConstrainsPanel;
                minSatellitesCount.Width = 50;

                var maxLabel = new Label();
                maxLabel.Text = @"Max:";
                maxLabel.Parent = satNumberConstrainsPanel;
                maxLabel.AutoSize = true;
                maxLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                maxSatellitesCount.Parent = satNumberConstrainsPanel;
                maxSatellitesCount.Width = 50;
                strictMinSatellitesCount.Parent = satNumberConstrainsPanel;
                strictMinSatellitesCount.Text = @"Strict min number";
                strictMinSatellitesCount.AutoSize = true;

                // A fixed label rather than a choice, matching the PDOP type hard-coded in
                // GetSearchRequest.
                this.AddControl("DOP type", new Label { Text = @"PDOP" });
                var systemsComboBox = this.AddComboBox("GNSS");
                // The combo is filled from the GNSS-to-name dictionary and bound through the
                // control's BindingContext; GetCurrent later returns the selected GnssType.
                gnssComboBinder = new ComboBinder<GnssType>(systemsComboBox, GnssDescription.GetGnssToNameDict(), control.BindingContext);

                var dopParams = new ValueDescription(UnitsOfMeasure.None, 2.0, 0, 15.0, precision: 2);
                DesiredMinDopValue = this.AddNumeric("Desired min DOP value", dopParams);
                DesiredMaxDopValue = this.AddNumeric("Desired max DOP value", dopParams);

                control.AddControl("Satellites number", satNumberConstrainsPanel);
                control.AddControl("Use only duration-visible satellites", checkBoxUseOnlyDurationVisibleSats);
                control.AddControl("Supress satellites visibility changes", checkBoxSupressSatelliteVisibilityChange);
                variationsCount = control.AddNumeric("Variations on each step", new ValueDescription(UnitsOfMeasure.None, 200, 0, 10000, 0));
                variationsCount.Increment = 10;
                // Runs last so every attributed field is already assigned when the settings are
                // registered.
                uiSettingsGroupWrapper.AddControlSettingsAutomatically(this);
            }

            /// <summary>
            /// Systems receives exactly one entry: the collection initializer calls Add on the list
            /// built by DopSearchRequest's constructor. PopulationSize casts DoubleValue to int,
            /// dropping any fraction, so 200.0 becomes 200. A min DOP above the max, or a min count
            /// above the max count, is passed on unchanged.
            /// </summary>
            public DopSearchRequest GetSearchRequest()
            {
                var result = new DopSearchRequest
                {
                    DesiredMinDop = DesiredMinDopValue.DoubleValue,
                    DesiredMaxDop = DesiredMaxDopValue.DoubleValue,
                    DopType = DopInfo.DopType.PDOP,
                    MaxSatellitesCount = maxSatellitesCount.IntValue,
                    MinSatellitesCount = minSatellitesCount.IntValue,
                    StrictMinSatellitesCount = strictMinSatellitesCount.Checked,
                    Systems = { gnssComboBinder.GetCurrent() },
                    UseOnlyDurationVisibleSats = checkBoxUseOnlyDurationVisibleSats.Checked,
                    SupressSatelliteVisibilityChange = checkBoxSupressSatelliteVisibilityChange.Checked,
                    PopulationSize = (int)variationsCount.DoubleValue,
                };
                return result;
            }

            /// <summary>
            /// Restores the registered controls' stored values from the "PDopSearchForm" group.
            /// </summary>
            protected override void OnLoadUi()
            {
                AppSettings.LoadSettingGroup(uiSettingsGroupWrapper.SettingsGroup);
            }

            /// <summary>
            /// Writes the registered controls' current values back to the same group.
            /// </summary>
            protected override void OnSaveUi()
            {
                AppSettings.SaveSettingGroup(uiSettingsGroupWrapper.SettingsGroup);
            }
        }

        #endregion
    }

    /// <summary>
    /// Plain carrier of search parameters with public mutable fields; DopType and Systems arrive
    /// filled by GetSearchRequest.
    /// </summary>
    public class DopSearchRequest
    {
        public double DesiredMinDop;
        public double DesiredMaxDop;
        public int MinSatellitesCount;
        public int MaxSatellitesCount;
        public bool StrictMinSatellitesCount;
        public DopInfo.DopType DopType;
        public IList<GnssType> Systems;
        public bool UseOnlyDurationVisibleSats;
        public bool SupressSatelliteVisibilityChange;
        public int PopulationSize;

        public DopSearchRequest()
        {
            // Systems must already hold a list, because the Systems = { ... } syntax in
            // GetSearchRequest adds to the existing collection instead of assigning a new one.
            Systems = new List<GnssType>();
        }
    }
}
