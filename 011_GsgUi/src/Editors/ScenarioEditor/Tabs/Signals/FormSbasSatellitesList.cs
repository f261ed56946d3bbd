using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppControls.General;
using TalriTiaAppUtilities.Translation;
using TortaNia.Navdata.Downloader;
using WelleVia.Editors.Scenario;
using WelleVia.Editors.Scenario.Parameters;
using GsgUi.Translation;

namespace GsgUi.Editors.ScenarioEditor.Tabs.Signals
{
    /// <summary>
    /// Dialog for the SBAS setting of a scenario: off, a fixed number of satellites, or up to
    /// ScenParamSignalsSbas.MaxCount named satellites.
    /// </summary>
    internal class FormSbasSatellitesList : Form
    {
        private readonly IList<SbasSatelliteInfo> satellites = SbasSatelliteInfo.GetSbasSatellites();

        public FormSbasSatellitesList()
        {
            InitializeComponent();

            foreach (var satellite in satellites)
            {
                listSatellites.Items.Add(satellite.GetSatelliteName() + " (" +
                    SbasSatelliteInfo.GetSbasSystemName(satellite.System) + ")");
            }
            numericCount.Minimum = 1;
            numericCount.Maximum = ScenParamSignalsSbas.MaxCount;

            Localize();
        }

        private void Localize()
        {
            if (IdeParams.IsDesignMode())
                return;

            Text = GsgUiTranslation.FormSbasSatellitesListTitle();
            radioOff.Text = GsgUiTranslation.FormSbasSatellitesListRadioSbasOff();
            radioFixedCount.Text = GsgUiTranslation.FormSbasSatellitesListRadioSbasFixedCount();
            radioList.Text = GsgUiTranslation.FormSbasSatellitesListRadioSpecifiedSbasSatellites();
            buttonOk.Text = CommonTranslation.OK();
            buttonCancel.Text = CommonTranslation.Cancel();
        }

        /// <summary>
        /// Shows the setting: a count of 0 is "off".
        /// </summary>
        public void SetSbasSatellites(ScenParamSignalsSbas sbas)
        {
            for (int i = 0; i < listSatellites.Items.Count; i++)
                listSatellites.SetItemChecked(i, false);

            if (sbas.Type == ScenSbasSatellites.SatellitesList)
            {
                radioList.Checked = true;
                foreach (var satellite in sbas.SbasSatellitesList)
                {
                    int index = IndexOf(satellite.PRN);
                    if (index >= 0)
                        listSatellites.SetItemChecked(index, true);
                }
            }
            else if (sbas.SatellitesCount > 0)
            {
                radioFixedCount.Checked = true;
                numericCount.Value = sbas.SatellitesCount;
            }
            else
            {
                radioOff.Checked = true;
            }
            UpdateControlsEnableState();
        }

        /// <summary>
        /// Writes the chosen setting into sbas. A list with no satellite checked counts as off.
        /// </summary>
        public void GetSbasSatellites(ref ScenParamSignalsSbas sbas)
        {
            if (radioFixedCount.Checked)
            {
                sbas.SatellitesCount = (int)numericCount.Value;
            }
            else if (radioList.Checked)
            {
                var list = new List<SbasSatelliteInfo>();
                foreach (int index in listSatellites.CheckedIndices)
                    list.Add(satellites[index]);
                sbas.SbasSatellitesList = list.AsReadOnly();
            }
            else
            {
                sbas.SatellitesCount = 0;
            }
        }

        private int IndexOf(int prn)
        {
            for (int i = 0; i < satellites.Count; i++)
            {
                if (satellites[i].PRN == prn)
                    return i;
            }
            return -1;
        }

        private void UpdateControlsEnableState()
        {
            numericCount.Enabled = radioFixedCount.Checked;
            listSatellites.Enabled = radioList.Checked;
        }

        private void OnModeChanged(object sender, EventArgs e)
        {
            UpdateControlsEnableState();
        }

        /// <summary>
        /// No more than MaxCount satellites can be checked.
        /// </summary>
        private void OnItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Checked && listSatellites.CheckedIndices.Count >= ScenParamSignalsSbas.MaxCount)
                e.NewValue = CheckState.Unchecked;
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private RadioButton radioOff;
        private RadioButton radioFixedCount;
        private NumericUpDown numericCount;
        private RadioButton radioList;
        private CheckedListBox listSatellites;
        private FlowLayoutPanel flowButtons;
        private Button buttonOk;
        private Button buttonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tableLayoutPanel = new TableLayoutPanel();
            radioOff = new RadioButton();
            radioFixedCount = new RadioButton();
            numericCount = new NumericUpDown();
            radioList = new RadioButton();
            listSatellites = new CheckedListBox();
            flowButtons = new FlowLayoutPanel();
            buttonOk = new Button();
            buttonCancel = new Button();
            tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericCount).BeginInit();
            flowButtons.SuspendLayout();
            SuspendLayout();

            // tableLayoutPanel
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(radioOff, 0, 0);
            tableLayoutPanel.Controls.Add(radioFixedCount, 0, 1);
            tableLayoutPanel.Controls.Add(numericCount, 1, 1);
            tableLayoutPanel.Controls.Add(radioList, 0, 2);
            tableLayoutPanel.Controls.Add(listSatellites, 0, 3);
            tableLayoutPanel.SetColumnSpan(listSatellites, 2);
            tableLayoutPanel.Controls.Add(flowButtons, 0, 4);
            tableLayoutPanel.SetColumnSpan(flowButtons, 2);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 5;
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle());

            radioOff.AutoSize = true;
            radioOff.Name = "radioOff";
            radioOff.Text = "SBAS off";
            radioOff.CheckedChanged += OnModeChanged;

            radioFixedCount.AutoSize = true;
            radioFixedCount.Name = "radioFixedCount";
            radioFixedCount.Text = "Fixed number of SBAS satellites";
            radioFixedCount.CheckedChanged += OnModeChanged;

            numericCount.Anchor = AnchorStyles.Left;
            numericCount.Name = "numericCount";
            numericCount.Size = new Size(60, 20);

            radioList.AutoSize = true;
            radioList.Name = "radioList";
            radioList.Text = "Specified SBAS satellites";
            radioList.CheckedChanged += OnModeChanged;

            listSatellites.CheckOnClick = true;
            listSatellites.Dock = DockStyle.Fill;
            listSatellites.Name = "listSatellites";
            listSatellites.ItemCheck += OnItemCheck;

            flowButtons.AutoSize = true;
            flowButtons.Controls.Add(buttonCancel);
            flowButtons.Controls.Add(buttonOk);
            flowButtons.Dock = DockStyle.Fill;
            flowButtons.FlowDirection = FlowDirection.RightToLeft;
            flowButtons.Name = "flowButtons";

            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Name = "buttonOk";
            buttonOk.Text = "OK";

            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "Cancel";

            // FormSbasSatellitesList
            AcceptButton = buttonOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(300, 330);
            Controls.Add(tableLayoutPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSbasSatellitesList";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "SBAS satellites";
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericCount).EndInit();
            flowButtons.ResumeLayout(false);
            flowButtons.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
