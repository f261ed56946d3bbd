using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TalriTiaAppControls.General;
using TalriTiaAppUtilities.Translation;
using TalriTiaAppUtilities.Units;
using GsgUi.Translation;

namespace GsgUi.Editors.AntennaEditor
{
    /// <summary>
    /// Dialog that asks for the frequency of a new measurement and how to fill it: a copy of an
    /// existing measurement or one value for every angle. The choice is read from the public
    /// fields after the dialog closes with OK.
    /// </summary>
    public class AddMeasurementControl : Form
    {
        /// <summary>
        /// Frequency of the new measurement, in the units of the antenna file.
        /// </summary>
        public double frequency;

        /// <summary>
        /// True when the new measurement copies the one at existingFrequency; false when it is
        /// filled with defaultValue.
        /// </summary>
        public bool isCopy;

        public double existingFrequency;

        public double defaultValue;

        private readonly List<double> availableFrequencies = new List<double>();

        public AddMeasurementControl()
        {
            InitializeComponent();
            Localize();
            UpdateControlsEnableState();
        }

        private void Localize()
        {
            if (IdeParams.IsDesignMode())
                return;

            Text = GsgUiTranslation.AddMeasurementControl();
            labelFrequency.Text = UnitsUtils.CombineWithUnits(GsgUiTranslation.Frequency(), UnitsOfMeasure.Hertz);
            radioCopy.Text = GsgUiTranslation.CopyFromMeasurement();
            radioFill.Text = UnitsUtils.CombineWithUnits(GsgUiTranslation.FillWithValue(), UnitsOfMeasure.GainFieldPattern);
            buttonOk.Text = CommonTranslation.OK();
            buttonCancel.Text = CommonTranslation.Cancel();
        }

        /// <summary>
        /// Frequencies of the measurements already in the model; copying is offered only when
        /// there is at least one.
        /// </summary>
        public void SetAvailableFrequencies(List<double> frequencies)
        {
            availableFrequencies.Clear();
            availableFrequencies.AddRange(frequencies);

            comboExisting.Items.Clear();
            foreach (var item in availableFrequencies)
                comboExisting.Items.Add(item.ToString("E5", CultureInfo.CurrentCulture));

            radioCopy.Enabled = availableFrequencies.Count > 0;
            if (availableFrequencies.Count > 0)
                comboExisting.SelectedIndex = 0;
            else
                radioFill.Checked = true;
            UpdateControlsEnableState();
        }

        private void UpdateControlsEnableState()
        {
            comboExisting.Enabled = radioCopy.Checked;
            numericValue.Enabled = radioFill.Checked;
        }

        private void OnModeChanged(object sender, EventArgs e)
        {
            UpdateControlsEnableState();
        }

        private void OnOk(object sender, EventArgs e)
        {
            frequency = (double)numericFrequency.Value;
            isCopy = radioCopy.Checked && comboExisting.SelectedIndex >= 0;
            existingFrequency = isCopy ? availableFrequencies[comboExisting.SelectedIndex] : 0;
            defaultValue = (double)numericValue.Value;
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private Label labelFrequency;
        private NumericUpDown numericFrequency;
        private RadioButton radioCopy;
        private ComboBox comboExisting;
        private RadioButton radioFill;
        private NumericUpDown numericValue;
        private FlowLayoutPanel flowButtons;
        private Button buttonOk;
        private Button buttonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tableLayoutPanel = new TableLayoutPanel();
            labelFrequency = new Label();
            numericFrequency = new NumericUpDown();
            radioCopy = new RadioButton();
            comboExisting = new ComboBox();
            radioFill = new RadioButton();
            numericValue = new NumericUpDown();
            flowButtons = new FlowLayoutPanel();
            buttonOk = new Button();
            buttonCancel = new Button();
            tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericFrequency).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericValue).BeginInit();
            flowButtons.SuspendLayout();
            SuspendLayout();

            // tableLayoutPanel
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(labelFrequency, 0, 0);
            tableLayoutPanel.Controls.Add(numericFrequency, 1, 0);
            tableLayoutPanel.Controls.Add(radioCopy, 0, 1);
            tableLayoutPanel.Controls.Add(comboExisting, 1, 1);
            tableLayoutPanel.Controls.Add(radioFill, 0, 2);
            tableLayoutPanel.Controls.Add(numericValue, 1, 2);
            tableLayoutPanel.Controls.Add(flowButtons, 0, 3);
            tableLayoutPanel.SetColumnSpan(flowButtons, 2);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 4;
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.TabIndex = 0;

            // labelFrequency
            labelFrequency.Anchor = AnchorStyles.Left;
            labelFrequency.AutoSize = true;
            labelFrequency.Name = "labelFrequency";
            labelFrequency.Text = "Frequency";

            // numericFrequency: up to 10 GHz, GPS L1 to start with
            numericFrequency.Dock = DockStyle.Fill;
            numericFrequency.Maximum = 10000000000M;
            numericFrequency.Increment = 1000000M;
            numericFrequency.Value = 1575420000M;
            numericFrequency.Name = "numericFrequency";
            numericFrequency.TabIndex = 1;

            // radioCopy
            radioCopy.Anchor = AnchorStyles.Left;
            radioCopy.AutoSize = true;
            radioCopy.Checked = true;
            radioCopy.Name = "radioCopy";
            radioCopy.TabIndex = 2;
            radioCopy.TabStop = true;
            radioCopy.Text = "Copy from measurement";
            radioCopy.CheckedChanged += OnModeChanged;

            // comboExisting
            comboExisting.Dock = DockStyle.Fill;
            comboExisting.DropDownStyle = ComboBoxStyle.DropDownList;
            comboExisting.Name = "comboExisting";
            comboExisting.TabIndex = 3;

            // radioFill
            radioFill.Anchor = AnchorStyles.Left;
            radioFill.AutoSize = true;
            radioFill.Name = "radioFill";
            radioFill.TabIndex = 4;
            radioFill.Text = "Fill with value";
            radioFill.CheckedChanged += OnModeChanged;

            // numericValue: the same limits as the value spinner of the editor
            numericValue.DecimalPlaces = 3;
            numericValue.Dock = DockStyle.Fill;
            numericValue.Minimum = -100M;
            numericValue.Name = "numericValue";
            numericValue.TabIndex = 5;

            // flowButtons
            flowButtons.Controls.Add(buttonCancel);
            flowButtons.Controls.Add(buttonOk);
            flowButtons.Dock = DockStyle.Fill;
            flowButtons.FlowDirection = FlowDirection.RightToLeft;
            flowButtons.Name = "flowButtons";

            // buttonOk
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Name = "buttonOk";
            buttonOk.TabIndex = 6;
            buttonOk.Text = "OK";
            buttonOk.Click += OnOk;

            // buttonCancel
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 7;
            buttonCancel.Text = "Cancel";

            // AddMeasurementControl
            AcceptButton = buttonOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(360, 130);
            Controls.Add(tableLayoutPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddMeasurementControl";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add measurement";
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericFrequency).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericValue).EndInit();
            flowButtons.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
