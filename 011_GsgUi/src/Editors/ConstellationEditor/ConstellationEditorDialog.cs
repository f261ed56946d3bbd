using System;
using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppControls.General;
using TalriTiaAppControls.Simple;
using TalriTiaAppUtilities.Translation;
using TalriTiaNmea.BaseTypes;
using WelleVia.Editors.Scenario;
using GsgUi.Translation;

namespace GsgUi.Editors.ConstellationEditor
{
    /// <summary>
    /// Dialog that assigns each satellite of a constellation to one satellite series (block). A
    /// satellite added to a series leaves the series it was in, so every satellite stays in one
    /// series. The dialog edits a copy; GetConstellation returns it after OK.
    /// </summary>
    public class ConstellationEditorDialog : Form
    {
        private readonly SatelliteConstellation defaultConstellation;
        private SatelliteConstellation constellation;

        public ConstellationEditorDialog(SatelliteConstellation constellation, SatelliteConstellation defaultConstellation)
        {
            this.constellation = constellation.Clone();
            this.defaultConstellation = defaultConstellation;

            InitializeComponent();
            Localize();
            ConstellationToView();
        }

        public SatelliteConstellation GetConstellation()
        {
            return constellation;
        }

        private void Localize()
        {
            if (IdeParams.IsDesignMode())
                return;

            Text = GsgUiTranslation.ConstellationEditorTitle() + " - " + constellation.Label;
            buttonRestoreDefaults.Text = GsgUiTranslation.LabelBtnRestoreDefaultConstellationState();
            buttonOk.Text = CommonTranslation.OK();
            buttonCancel.Text = CommonTranslation.Cancel();
            GlobalToolTip.Add(tableSeries, GsgUiTranslation.ConstellationEditorTip());
        }

        /// <summary>
        /// One row per series: its name, its satellites and the button that adds satellites to it.
        /// </summary>
        private void ConstellationToView()
        {
            tableSeries.SuspendLayout();
            tableSeries.Controls.Clear();
            tableSeries.RowStyles.Clear();
            // A last, empty row takes the spare height, so the series rows keep their own.
            tableSeries.RowCount = constellation.Series.Count + 1;

            for (int row = 0; row < constellation.Series.Count; row++)
            {
                var series = constellation.Series[row];
                tableSeries.RowStyles.Add(new RowStyle());
                tableSeries.Controls.Add(new Label { Anchor = AnchorStyles.Left, AutoSize = true, Text = series.Label }, 0, row);
                tableSeries.Controls.Add(new TextBox { Dock = DockStyle.Fill, ReadOnly = true, Text = series.GetSatelliteString() }, 1, row);

                var menu = new ContextMenuStrip();
                var button = new Button { Text = GsgUiTranslation.SatelliteSeriesCtrlButtonAdd(), AutoSize = true };
                button.Click += (o, e) =>
                {
                    FillAddMenu(menu, series);
                    menu.Show(button, new Point(0, button.Height));
                };
                tableSeries.Controls.Add(button, 2, row);
            }
            tableSeries.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableSeries.ResumeLayout();
        }

        /// <summary>
        /// "Add satellite" lists the satellites that are in other series; "Add all satellites"
        /// moves the whole constellation into this series.
        /// </summary>
        private void FillAddMenu(ContextMenuStrip menu, SatelliteSeries target)
        {
            menu.Items.Clear();

            var addOne = new ToolStripMenuItem(GsgUiTranslation.SatelliteSeriesMenuAddSatellite());
            foreach (var name in GetSatelliteNames())
            {
                if (target.HasSatellite(name))
                    continue;
                string satellite = name;
                addOne.DropDownItems.Add(satellite, null, (o, e) => MoveSatellites(target, satellite));
            }
            addOne.Enabled = addOne.DropDownItems.Count > 0;
            menu.Items.Add(addOne);

            menu.Items.Add(GsgUiTranslation.SatelliteSeriesMenuAddAllSatellites(), null,
                (o, e) => MoveSatellites(target, GetSatelliteNames()));
        }

        private string[] GetSatelliteNames()
        {
            var names = new string[constellation.MaxIndex];
            for (int i = 1; i <= constellation.MaxIndex; i++)
                names[i - 1] = new SatelliteId(constellation.Gnss, i).ToString();
            return names;
        }

        private void MoveSatellites(SatelliteSeries target, params string[] names)
        {
            foreach (var name in names)
            {
                foreach (var series in constellation.Series)
                    series.RemoveSatellite(name);
                target.AddSatellite(name);
            }
            ConstellationToView();
        }

        private void OnRestoreDefaults(object sender, EventArgs e)
        {
            constellation = defaultConstellation.Clone();
            ConstellationToView();
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private TableLayoutPanel tableSeries;
        private FlowLayoutPanel flowButtons;
        private Button buttonRestoreDefaults;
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
            tableSeries = new TableLayoutPanel();
            flowButtons = new FlowLayoutPanel();
            buttonRestoreDefaults = new Button();
            buttonOk = new Button();
            buttonCancel = new Button();
            tableLayoutPanel.SuspendLayout();
            flowButtons.SuspendLayout();
            SuspendLayout();

            // tableLayoutPanel
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(tableSeries, 0, 0);
            tableLayoutPanel.Controls.Add(flowButtons, 0, 1);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle());

            // tableSeries
            tableSeries.AutoScroll = true;
            tableSeries.ColumnCount = 3;
            tableSeries.ColumnStyles.Add(new ColumnStyle());
            tableSeries.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableSeries.ColumnStyles.Add(new ColumnStyle());
            tableSeries.Dock = DockStyle.Fill;
            tableSeries.Name = "tableSeries";

            // flowButtons
            flowButtons.AutoSize = true;
            flowButtons.Controls.Add(buttonCancel);
            flowButtons.Controls.Add(buttonOk);
            flowButtons.Controls.Add(buttonRestoreDefaults);
            flowButtons.Dock = DockStyle.Fill;
            flowButtons.FlowDirection = FlowDirection.RightToLeft;
            flowButtons.Name = "flowButtons";

            buttonRestoreDefaults.AutoSize = true;
            buttonRestoreDefaults.Name = "buttonRestoreDefaults";
            buttonRestoreDefaults.Text = "Restore defaults";
            buttonRestoreDefaults.Click += OnRestoreDefaults;

            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Name = "buttonOk";
            buttonOk.Text = "OK";

            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "Cancel";

            // ConstellationEditorDialog
            AcceptButton = buttonOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(560, 300);
            Controls.Add(tableLayoutPanel);
            MinimizeBox = false;
            Name = "ConstellationEditorDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Constellation editor";
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            flowButtons.ResumeLayout(false);
            flowButtons.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
