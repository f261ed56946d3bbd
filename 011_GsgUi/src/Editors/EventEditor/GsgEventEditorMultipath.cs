using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppUtilities.Units;
using WelleVia.Editors.Events;
using GsgUi.Translation;

namespace GsgUi.Editors.EventEditor
{
    /// <summary>
    /// Arguments of a multipath event: range, Doppler and power, each as an offset, a change and an
    /// interval, plus the optional instance number.
    /// </summary>
    public class GsgEventEditorMultipath : GsgEventEditor
    {
        #region Construction
        public GsgEventEditorMultipath()
        {
            InitializeComponent();

            // Ranges and precision follow the limits of the event parameters.
            SetupDoubleNumericCtrl(numericRelRange, GsgEventMultipath.RelRangeDefault, GsgEventMultipath.RelRangeMin, GsgEventMultipath.RelRangeMax, GsgEventMultipath.RelRangePrecision, GsgUiTranslation.EventParamRelRangeDescr());
            SetupDoubleNumericCtrl(numericRangeChange, GsgEventMultipath.RangeChangeDefault, GsgEventMultipath.RangeChangeMin, GsgEventMultipath.RangeChangeMax, GsgEventMultipath.RangeChangePrecision, GsgUiTranslation.EventParamRangeChangeDescr());
            SetupDoubleNumericCtrl(numericRangeInterval, GsgEventMultipath.RangeIntervalDefault, GsgEventMultipath.RangeIntervalMin, GsgEventMultipath.RangeIntervalMax, GsgEventMultipath.RangeIntervalPrecision, GsgUiTranslation.EventParamRangeIntervalDescr());
            SetupDoubleNumericCtrl(numericRelDoppler, GsgEventMultipath.RelDopplerDefault, GsgEventMultipath.RelDopplerMin, GsgEventMultipath.RelDopplerMax, GsgEventMultipath.RelDopplerPrecision, GsgUiTranslation.EventParamRelDopplerDescr());
            SetupDoubleNumericCtrl(numericDopplerChange, GsgEventMultipath.DopplerChangeDefault, GsgEventMultipath.DopplerChangeMin, GsgEventMultipath.DopplerChangeMax, GsgEventMultipath.DopplerChangePrecision, GsgUiTranslation.EventParamDopplerChangeDescr());
            SetupDoubleNumericCtrl(numericDopplerInterval, GsgEventMultipath.DopplerIntervalDefault, GsgEventMultipath.DopplerIntervalMin, GsgEventMultipath.DopplerIntervalMax, GsgEventMultipath.DopplerIntervalPrecision, GsgUiTranslation.EventParamDopplerIntervalDescr());
            SetupDoubleNumericCtrl(numericRelPower, GsgEventMultipath.RelPowerDefault, GsgEventMultipath.RelPowerMin, GsgEventMultipath.RelPowerMax, GsgEventMultipath.RelPowerPrecision, GsgUiTranslation.EventParamRelPowerDescr());
            SetupDoubleNumericCtrl(numericPowerChange, GsgEventMultipath.PowerChangeDefault, GsgEventMultipath.PowerChangeMin, GsgEventMultipath.PowerChangeMax, GsgEventMultipath.PowerChangePrecision, GsgUiTranslation.EventParamPowerChangeDescr());
            SetupDoubleNumericCtrl(numericPowerInterval, GsgEventMultipath.PowerIntervalDefault, GsgEventMultipath.PowerIntervalMin, GsgEventMultipath.PowerIntervalMax, GsgEventMultipath.PowerIntervalPrecision, GsgUiTranslation.EventParamPowerIntervalDescr());
            SetupIntNumericCtrl(numericInstance, GsgEventMultipath.InstanceDefault, GsgEventMultipath.InstanceMin, GsgEventMultipath.InstanceMax, GsgUiTranslation.EventParamMultipathInstanceDescr());

            // The instance is written only when asked for.
            InstanceUsed = false;
        }
        #endregion

        #region Private
        private GsgEventMultipath eventMultipath = null;

        private bool InstanceUsed
        {
            get { return checkBoxInstance.Checked; }
            set
            {
                // CheckedChanged fires only on a real change, so the enable states are set here too.
                checkBoxInstance.Checked = value;
                numericInstance.Enabled = value;
                labelInstance.Enabled = value;
            }
        }

        private void OnInstanceCheckedChanged(object sender, System.EventArgs e)
        {
            numericInstance.Enabled = checkBoxInstance.Checked;
            labelInstance.Enabled = checkBoxInstance.Checked;
        }
        #endregion

        #region Public interface
        public override void EventToView(GsgEvent gsgEvent)
        {
            if (gsgEvent.Type != GsgEventType.Multipath)
                return;

            eventMultipath = (GsgEventMultipath)gsgEvent;

            numericRelRange.DoubleValue = eventMultipath.RelRange.Value;
            numericRangeChange.DoubleValue = eventMultipath.RangeChange.Value;
            numericRangeInterval.DoubleValue = eventMultipath.RangeInterval.Value;
            numericRelDoppler.DoubleValue = eventMultipath.RelDoppler.Value;
            numericDopplerChange.DoubleValue = eventMultipath.DopplerChange.Value;
            numericDopplerInterval.DoubleValue = eventMultipath.DopplerInterval.Value;
            numericRelPower.DoubleValue = eventMultipath.RelPower.Value;
            numericPowerChange.DoubleValue = eventMultipath.PowerChange.Value;
            numericPowerInterval.DoubleValue = eventMultipath.PowerInterval.Value;
            // The stored instance is shown even when unused, so the disabled control keeps it.
            numericInstance.IntValue = eventMultipath.OptionalInstance.Value;
            InstanceUsed = eventMultipath.OptionalInstance.Ok;
        }

        public override void ViewToEvent()
        {
            if (eventMultipath == null)
                return;

            eventMultipath.RelRange.Set(numericRelRange.DoubleValue);
            eventMultipath.RangeChange.Set(numericRangeChange.DoubleValue);
            eventMultipath.RangeInterval.Set(numericRangeInterval.DoubleValue);
            eventMultipath.RelDoppler.Set(numericRelDoppler.DoubleValue);
            eventMultipath.DopplerChange.Set(numericDopplerChange.DoubleValue);
            eventMultipath.DopplerInterval.Set(numericDopplerInterval.DoubleValue);
            eventMultipath.RelPower.Set(numericRelPower.DoubleValue);
            eventMultipath.PowerChange.Set(numericPowerChange.DoubleValue);
            eventMultipath.PowerInterval.Set(numericPowerInterval.DoubleValue);

            if (InstanceUsed)
                eventMultipath.OptionalInstance.Set(numericInstance.IntValue);
            else
                eventMultipath.OptionalInstance.Clear();

            eventMultipath.Set();
        }
        #endregion

        #region Designer generated code
        private System.ComponentModel.IContainer components = null;

        private TableLayoutPanel tableLayoutPanel1;
        private NumericCtrl numericRelRange;
        private NumericCtrl numericRangeChange;
        private NumericCtrl numericRangeInterval;
        private NumericCtrl numericRelDoppler;
        private NumericCtrl numericDopplerChange;
        private NumericCtrl numericDopplerInterval;
        private NumericCtrl numericRelPower;
        private NumericCtrl numericPowerChange;
        private NumericCtrl numericPowerInterval;
        private NumericCtrl numericInstance;
        private Label labelInstance;
        private CheckBox checkBoxInstance;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// One row per argument: label, value and, for the instance only, the check box that
        /// turns it on.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();

            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Name = "tableLayoutPanel1";

            numericRelRange = AddRow("numericRelRange", GsgUiTranslation.EventParamRelRangeLabel().CombineWithUnits(UnitsOfMeasure.Meters));
            numericRangeChange = AddRow("numericRangeChange", GsgUiTranslation.EventParamRangeChangeLabel());
            numericRangeInterval = AddRow("numericRangeInterval", GsgUiTranslation.EventParamRangeIntervalLabel().CombineWithUnits(UnitsOfMeasure.Seconds));
            numericRelDoppler = AddRow("numericRelDoppler", GsgUiTranslation.EventParamRelDopplerLabel().CombineWithUnits(UnitsOfMeasure.InverseSeconds));
            numericDopplerChange = AddRow("numericDopplerChange", GsgUiTranslation.EventParamDopplerChangeLabel());
            numericDopplerInterval = AddRow("numericDopplerInterval", GsgUiTranslation.EventParamDopplerIntervalLabel().CombineWithUnits(UnitsOfMeasure.Seconds));
            numericRelPower = AddRow("numericRelPower", GsgUiTranslation.EventParamRelPowerLabel().CombineWithUnits(UnitsOfMeasure.Decibel));
            numericPowerChange = AddRow("numericPowerChange", GsgUiTranslation.EventParamPowerChangeLabel());
            numericPowerInterval = AddRow("numericPowerInterval", GsgUiTranslation.EventParamPowerIntervalLabel().CombineWithUnits(UnitsOfMeasure.Seconds));
            numericInstance = AddRow("numericInstance", GsgUiTranslation.EventParamMultipathInstanceLabel());
            labelInstance = (Label)tableLayoutPanel1.GetControlFromPosition(0, tableLayoutPanel1.RowCount - 1);

            checkBoxInstance = new CheckBox { Anchor = AnchorStyles.Left, AutoSize = true, Name = "checkBoxInstance" };
            checkBoxInstance.CheckedChanged += OnInstanceCheckedChanged;
            tableLayoutPanel1.Controls.Add(checkBoxInstance, 2, tableLayoutPanel1.RowCount - 1);

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(tableLayoutPanel1);
            Name = "GsgEventEditorMultipath";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private NumericCtrl AddRow(string name, string label)
        {
            int row = tableLayoutPanel1.RowCount++;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Controls.Add(new Label { Anchor = AnchorStyles.Left, AutoSize = true, Text = label }, 0, row);
            var numeric = new NumericCtrl { Name = name, Anchor = AnchorStyles.Left, MinimumSize = new System.Drawing.Size(80, 0), Size = new System.Drawing.Size(80, 20) };
            tableLayoutPanel1.Controls.Add(numeric, 1, row);
            return numeric;
        }
        #endregion
    }
}
