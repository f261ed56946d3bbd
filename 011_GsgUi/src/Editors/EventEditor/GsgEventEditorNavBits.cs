using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppControls.Simple;
using WelleVia.Editors.Events;
using GsgUi.Translation;

namespace GsgUi.Editors.EventEditor
{
    /// <summary>
    /// Arguments of a navigation bits event: the signal of the targeted satellite's system, the
    /// message position, the bits as a hex string and the repeat, CRC and print flags.
    /// </summary>
    public class GsgEventEditorNavBits : GsgEventEditor
    {
        #region Construction
        public GsgEventEditorNavBits()
        {
            InitializeComponent();

            GlobalToolTip.Add(textBoxHexString, GsgUiTranslation.EventParamHexStringDescr());
            GlobalToolTip.Add(checkBoxRepeat, GsgUiTranslation.EventParamRepeatDescr());
            GlobalToolTip.Add(checkBoxCrcFlag, GsgUiTranslation.EventParamCRCFlagDescr());
            GlobalToolTip.Add(checkBoxPrintFlag, GsgUiTranslation.EventParamPrintFlagDescr());
        }
        #endregion

        #region Private
        private GsgEventNavBits eventNavBits = null;

        /// <summary>
        /// Lists the signals of the system of the targeted satellite, by their default names, and
        /// selects the event's signal or, when it does not belong to that system, the system's
        /// default one.
        /// </summary>
        private void SignalTypesToView()
        {
            comboSignalType.Items.Clear();
            if (eventNavBits.SatelliteId == null)
                return;

            var gnss = eventNavBits.SatelliteId.Gnss;
            foreach (var description in GsgEventNavBits.SignalTypes.Values)
            {
                if (description.Gnss == gnss)
                    comboSignalType.Items.Add(description.GetDefaultName());
            }

            var signalType = eventNavBits.SignalType;
            comboSignalType.SelectedItem = signalType != SignalType.Unknown
                ? GsgEventNavBits.SignalTypes[signalType].GetDefaultName()
                : GsgEventNavBits.GetDefaultSignalTypeName(gnss);
        }
        #endregion

        #region Public interface
        public override void EventToView(GsgEvent gsgEvent)
        {
            if (gsgEvent.Type != GsgEventType.NavBits)
                return;

            eventNavBits = (GsgEventNavBits)gsgEvent;

            SignalTypesToView();
            SetupIntNumericCtrl(numericSfid, eventNavBits.SFID.Value, eventNavBits.SFID.Min, eventNavBits.SFID.Max, GsgUiTranslation.EventParamSFID());
            SetupIntNumericCtrl(numericPageId, eventNavBits.PageID.Value, eventNavBits.PageID.Min, eventNavBits.PageID.Max, GsgUiTranslation.EventParamPageID());
            SetupIntNumericCtrl(numericStartBitPos, eventNavBits.StartBitPos.Value, eventNavBits.StartBitPos.Min, eventNavBits.StartBitPos.Max, GsgUiTranslation.EventParamStartBitPos());
            SetupIntNumericCtrl(numericEndBitPos, eventNavBits.EndBitPos.Value, eventNavBits.EndBitPos.Min, eventNavBits.EndBitPos.Max, GsgUiTranslation.EventParamEndBitPos());
            textBoxHexString.Text = eventNavBits.HexString.Value;
            checkBoxRepeat.Checked = eventNavBits.Repeat.Value;
            checkBoxCrcFlag.Checked = eventNavBits.CRCFlag.Value;
            checkBoxPrintFlag.Checked = eventNavBits.PrintFlag.Value;
        }

        public override void ViewToEvent()
        {
            if (eventNavBits == null)
                return;

            if (comboSignalType.SelectedItem != null)
                eventNavBits.SignalTypeName.Set(comboSignalType.SelectedItem.ToString());
            eventNavBits.SFID.Set(numericSfid.IntValue);
            eventNavBits.PageID.Set(numericPageId.IntValue);
            eventNavBits.StartBitPos.Set(numericStartBitPos.IntValue);
            eventNavBits.EndBitPos.Set(numericEndBitPos.IntValue);
            // Text that is not hex is stored as "0" by the parameter itself.
            eventNavBits.HexString.Set(textBoxHexString.Text.Trim());
            eventNavBits.Repeat.Set(checkBoxRepeat.Checked);
            eventNavBits.CRCFlag.Set(checkBoxCrcFlag.Checked);
            eventNavBits.PrintFlag.Set(checkBoxPrintFlag.Checked);

            eventNavBits.Set();
        }
        #endregion

        #region Designer generated code
        private System.ComponentModel.IContainer components = null;

        private TableLayoutPanel tableLayoutPanel1;
        private ComboBox comboSignalType;
        private NumericCtrl numericSfid;
        private NumericCtrl numericPageId;
        private NumericCtrl numericStartBitPos;
        private NumericCtrl numericEndBitPos;
        private TextBox textBoxHexString;
        private CheckBox checkBoxRepeat;
        private CheckBox checkBoxCrcFlag;
        private CheckBox checkBoxPrintFlag;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            comboSignalType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill, Name = "comboSignalType" };
            numericSfid = new NumericCtrl { Name = "numericSfid" };
            numericPageId = new NumericCtrl { Name = "numericPageId" };
            numericStartBitPos = new NumericCtrl { Name = "numericStartBitPos" };
            numericEndBitPos = new NumericCtrl { Name = "numericEndBitPos" };
            textBoxHexString = new TextBox { Dock = DockStyle.Fill, Name = "textBoxHexString", CharacterCasing = CharacterCasing.Upper };
            checkBoxRepeat = new CheckBox { AutoSize = true, Name = "checkBoxRepeat", Text = GsgUiTranslation.EventParamRepeat() };
            checkBoxCrcFlag = new CheckBox { AutoSize = true, Name = "checkBoxCrcFlag", Text = GsgUiTranslation.EventParamCRCFlag() };
            checkBoxPrintFlag = new CheckBox { AutoSize = true, Name = "checkBoxPrintFlag", Text = GsgUiTranslation.EventParamPrintFlag() };
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();

            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160F));
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Name = "tableLayoutPanel1";

            AddRow(GsgUiTranslation.EventParamSigType(), comboSignalType);
            AddRow(GsgUiTranslation.EventParamSFID(), numericSfid);
            AddRow(GsgUiTranslation.EventParamPageID(), numericPageId);
            AddRow(GsgUiTranslation.EventParamStartBitPos(), numericStartBitPos);
            AddRow(GsgUiTranslation.EventParamEndBitPos(), numericEndBitPos);
            AddRow(GsgUiTranslation.EventParamHexString(), textBoxHexString);
            AddRow(string.Empty, checkBoxRepeat);
            AddRow(string.Empty, checkBoxCrcFlag);
            AddRow(string.Empty, checkBoxPrintFlag);

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(tableLayoutPanel1);
            Name = "GsgEventEditorNavBits";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private void AddRow(string label, Control control)
        {
            int row = tableLayoutPanel1.RowCount++;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Controls.Add(new Label { Anchor = AnchorStyles.Left, AutoSize = true, Text = label }, 0, row);
            tableLayoutPanel1.Controls.Add(control, 1, row);
        }
        #endregion
    }
}
