/*
 * Edits an antenna gain pattern made of measurements, one per frequency, each holding
 * theta/phi/value items. The form owns one AntennaModel: the model's events refresh the frequency
 * list and the grid and mark the editor modified. Grid edits, the range panel and the add/remove
 * buttons write back into the model. The combo box's selected index is the shared key between a
 * model measurement, the grid rows and the antenna view. Measurements with more than 50 steps on
 * either angle axis are never listed. On open, the user may simplify them, which rewrites the
 * file.
 */
using TalriTiaAppUtilities.Translation;
using TalriTiaAppUtilities.Units;
using WelleVia.Editors.Antenna;
using GsgUi.Common;
using GsgUi.Translation;
using GsgUi.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppControls.Utils;
using TalriTiaAppControls.General;
using static WelleVia.Editors.Antenna.AntennaModel.Measurement;

namespace GsgUi.Editors.AntennaEditor
{
    public class AntennaPatternEditor : FormEditorBase
    {
        /// <summary>
        /// Pairs display text with a ResultType; ToString returns Text so a combo box shows the
        /// text.
        /// </summary>
        private class ComboboxTypeItem
        {
            public string Text { get; set; }
            public ResultType Type { get; set; }

            public override string ToString()
            {
                return Text;
            }

            public ComboboxTypeItem(string text, ResultType type)
            {
                Text = text;
                Type = type;
            }
        }

        public delegate void AntennaEditor();

        /// <summary>
        /// Raised from OnClosed after the form closes; the null-conditional call means having no
        /// subscriber is fine.
        /// </summary>
        public AntennaEditor AntennaEditorClosed;

        private IContainer components;
        private AntennaView antennaView;
        private TableLayoutPanel tableLayoutPanel;
        private DataGridView tvAntenna;
        private Label lblFrequency;
        private Button btnAddFrequency;
        private Button btnRemoveFrequency;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblPhi;
        private Label lblTheta;
        private Label lblPhiFrom;
        private Label lblThetaFrom;
        private Label lblPhiTo;
        private Label lblThetaTo;
        private Label lblValue;
        private NumericCtrl numericPhiMin;
        private NumericCtrl numericPhiMax;
        private NumericCtrl numericThetaMax;
        private NumericCtrl numericThetaMin;
        private NumericCtrl numericValue;
        private Button btnAccept;
        private ComboBoxAntennaFrequency cboxMeasurement;
        private DataGridViewTextBoxColumn ColumnTheta;
        private DataGridViewTextBoxColumn ColumnPhi;
        private DataGridViewTextBoxColumn ColumnValue;

        /// <summary>
        /// The single model behind the grid, the combo box and the antenna view; all edits go
        /// through it.
        /// </summary>
        private readonly AntennaModel model = new AntennaModel();
        /// <summary>
        /// Limit on PhiCount or ThetaCount for a measurement to be listed in the grid, and the
        /// target size passed to SimplifyTo.
        /// </summary>
        private readonly int ASW_MAXIMUM_ANGLE_MEASUREMENTS = 50;

        public AntennaPatternEditor()
            : base("AntennaPattern")
        {
            // Must run first: Localize and the model wiring below touch controls it creates.
            InitializeComponent();

            Localize();

            model.ModelChanged += OnModelChanged;
            model.SelectedMeasurementChanged += OnSelectedMeasurementChanged;
            model.ItemChanged += OnModelItemChanged;

            antennaView.SetModel(model);
            antennaView.SetAvailableMeasurementsVisible(false);
        }

        private void Localize()
        {
            // In the designer, translation is skipped so the designer texts remain.
            if (IdeParams.IsDesignMode())
            {
                return;
            }

            lblFrequency.Text = GsgUiTranslation.Frequency();
            btnAddFrequency.Text = GsgUiTranslation.AntennaPatternAddFrequency();
            btnRemoveFrequency.Text = GsgUiTranslation.AntennaPatternRemoveFrequency();
            SetEditorName(GsgUiTranslation.TitleEdAntennaPattern());

            // One combined "value with units" string serves both the grid's value column (index 2)
            // and the range panel label.
            string value = UnitsUtils.CombineWithUnits(CommonTranslation.Value(), UnitsOfMeasure.GainFieldPattern);
            tvAntenna.Columns[2].HeaderText = value;

            lblPhi.Text = GsgUiTranslation.AnglePhi();
            lblPhiFrom.Text = GsgUiTranslation.FromAngle();
            lblPhiTo.Text = GsgUiTranslation.ToAngle();
            lblTheta.Text = GsgUiTranslation.AngleTheta();
            lblThetaFrom.Text = GsgUiTranslation.FromAngle();
            lblThetaTo.Text = GsgUiTranslation.ToAngle();
            lblValue.Text = value;
            btnAccept.Text = CommonTranslation.Accept();
        }

        /// <summary>
        /// The frequency list is rebuilt before UpdateTable, because UpdateTable indexes the model
        /// with the combo's selected index.
        /// </summary>
        private void OnModelChanged()
        {
            UpdateAvailableFrequency();
            UpdateTable();
            SetModified();
        }

        private void OnSelectedMeasurementChanged()
        {
            UpdateTable();
            SetModified();
        }

        /// <summary>
        /// A single-item change rewrites only that cell instead of rebuilding the whole grid.
        /// </summary>
        private void OnModelItemChanged(int meassurement, int row)
        {
            UpdateItem(meassurement, row);
            SetModified();
        }

        private void UpdateItem(int meassurement, int row)
        {
            // Only the measurement currently shown is touched. The row bound matters because an
            // oversized measurement leaves the grid empty while the model still has items.
            if (meassurement == cboxMeasurement.SelectedIndex && row >= 0 && row < tvAntenna.Rows.Count)
            {
                tvAntenna.Rows[row].Cells[2].Value = model.Measurements[meassurement].Data[row].Value;
            }
        }

        protected override bool DoOpen(string path)
        {
            // Fills the model in place; on failure an error box is shown and false is returned to
            // the base class.
            bool isOpen = AntennaFileReader.TryReadAntennaModel(path, model);

            if (!isOpen)
            {
                MsgBox.Error(this, GsgUiTranslation.ErrorsWereDetectedDuringFileLoading());
            }
            else if (IsThereABigMeasurements() && AskUserToSimplify())
            {
                model.SimplifyTo(ASW_MAXIMUM_ANGLE_MEASUREMENTS, ASW_MAXIMUM_ANGLE_MEASUREMENTS);
                AntennaFileWriter.TryWriteAntennaModel(path, model);
            }

            return isOpen;
        }

        protected override bool DoSave(string path)
        {
            return AntennaFileWriter.TryWriteAntennaModel(path, model);
        }

        /// <summary>
        /// Stops at the first oversized measurement; an empty model gives false.
        /// </summary>
        private bool IsThereABigMeasurements()
        {
            foreach (AntennaModel.Measurement measurement in model.Measurements)
            {
                if (IsTooBigToBeShown(measurement))
                {
                    return true;
                }
            }

            return false;
        }


        private bool AskUserToSimplify()
        {
            return MsgBox.AskYesNo(GsgUiTranslation.OpeningAntennaFile(), GsgUiTranslation.MeasurementWillBeSimplified()) == DialogResult.Yes;
        }

        /// <summary>
        /// This editor has no toolbar.
        /// </summary>
        public override ToolStrip GetToolStrip()
        {
            return null;
        }

        public override string GetFileDialogFilter()
        {
            return GsgFileFilters.GetFilesFilterAntennaPattern();
        }

        /// <summary>
        /// One combo item per measurement in model order, so combo index N always refers to
        /// model.Measurements[N], even when frequencies repeat.
        /// </summary>
        private void UpdateAvailableFrequency()
        {
            List<double> frequency = new List<double>();

            foreach (AntennaModel.Measurement measurement in model.Measurements)
            {
                frequency.Add(measurement.Frequency);
            }

            cboxMeasurement.InitializeItems(frequency);
        }

        private void UpdateTable()
        {
            // Cleared before the index check so stale rows vanish when nothing valid is selected,
            // e.g. index -1 on an empty model.
            tvAntenna.Rows.Clear();

            if (cboxMeasurement.SelectedIndex < 0 || cboxMeasurement.SelectedIndex >= model.Measurements.Count)
            {
                return;
            }

            var currentMeassurement = model.Measurements[cboxMeasurement.SelectedIndex];
            FillTable(currentMeassurement);
        }

        private void FillTable(AntennaModel.Measurement measurement)
        {
            tvAntenna.Rows.Clear();

            // For example, 51 phi steps with 10 theta steps leaves the grid empty.
            if (IsTooBigToBeShown(measurement))
            {
                return;
            }

            // Mono sizes the AllCells columns again after every added row, measuring all their
            // cells, so they are sized once, after the fill.
            ColumnTheta.AutoSizeMode = ColumnPhi.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            foreach (AntennaModel.Item item in measurement.Data)
            {
                // Angles go in as text with the degree unit (those columns are read-only), while
                // the value stays a double so its N3 format and edits apply.
                var thetaWithUnits = UnitsUtils.CombineWithUnits(item.Theta.ToString(), UnitsOfMeasure.Degrees);
                var phiWithUnits = UnitsUtils.CombineWithUnits(item.Phi.ToString(), UnitsOfMeasure.Degrees);
                tvAntenna.Rows.Add(thetaWithUnits, phiWithUnits, item.Value);
            }
            ColumnTheta.AutoSizeMode = ColumnPhi.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        }

        private bool IsTooBigToBeShown(AntennaModel.Measurement measurement)
        {
            return measurement.PhiCount > ASW_MAXIMUM_ANGLE_MEASUREMENTS || measurement.ThetaCount > ASW_MAXIMUM_ANGLE_MEASUREMENTS;
        }

        private void UpdateModel(int meassurement, int row)
        {
            // Row -1 comes from header events. A null cell means the value was cleared or not yet
            // filled.
            if (row < 0 || meassurement < 0 || tvAntenna.Rows[row].Cells[2].Value == null)
            {
                return;
            }

            // Text that does not parse becomes 0, so typing "abc" stores 0 in the model.
            double value = TryParseDouble(tvAntenna.Rows[row].Cells[2].Value.ToString());
            // Mono also raises CellValueChanged while rows are added (the value cell still empty,
            // guarded above) and for equal values, so an unchanged value is not written back.
            if (model.Measurements[meassurement].Data[row].Value != value)
                model.Edit(meassurement, row, value);
        }

        private void ShowAddMeassurementDialog()
        {
            AddMeasurementControl control = new AddMeasurementControl();
            control.SetAvailableFrequencies(model.GetFrequencies());

            if (control.ShowDialog() == DialogResult.OK)
            {
                // Copy mode uses the first measurement whose frequency equals the chosen existing
                // one; if none matches, nothing is added but the last entry is still selected.
                if (control.isCopy)
                {
                    for (int i = 0; i < model.Measurements.Count; i++)
                    {
                        if (model.Measurements[i].Frequency == control.existingFrequency)
                        {
                            model.CopyMeasurement(control.frequency, i);
                            break;
                        }
                    }
                }
                else
                {
                    model.AddMeasurement(control.frequency, control.defaultValue);
                }

                // Selects the last combo entry; this is the new measurement only if the model
                // appends it to the end.
                ChooseLastMeassurement();
            }
        }

        private void ChooseLastMeassurement()
        {
            int lastIndex = cboxMeasurement.Items.Count - 1;
            // Setting a different index raises SelectedIndexChanged, which also refreshes the view
            // and the grid. The next line sets the view explicitly in case the index did not
            // change.
            cboxMeasurement.SelectedIndex = lastIndex;
            antennaView.SetCurrentMeasurement(lastIndex);
        }

        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The edited cell is written into whichever measurement the combo currently shows.
            UpdateModel(cboxMeasurement.SelectedIndex, e.RowIndex);
        }

        private void OnSelectedFrequencyChanged(object sender, EventArgs e)
        {
            // Keeps the antenna view and the grid on the same measurement as the combo box.
            antennaView.SetCurrentMeasurement(cboxMeasurement.SelectedIndex);
            UpdateTable();
        }

        private void OnRemoveFrequency(object sender, EventArgs e)
        {
            model.RemoveMeasurement(cboxMeasurement.SelectedIndex);
            // Marked modified explicitly, in addition to any ModelChanged the removal raises.
            SetModified();
        }

        private void OnAddFrequency(object sender, EventArgs e)
        {
            ShowAddMeassurementDialog();
        }

        private void OnUpdateRange(object sender, EventArgs e)
        {
            // Arguments go in phi-min, phi-max, theta-min, theta-max, value order, unlike the
            // marker call below, which takes theta first.
            model.EditRange(
                cboxMeasurement.SelectedIndex,
                (double)numericPhiMin.Value,
                (double)numericPhiMax.Value,
                (double)numericThetaMin.Value,
                (double)numericThetaMax.Value,
                (double)numericValue.Value);
        }

        private double TryParseDouble(string str)
        {
            try
            {
                double converted = Convert.ToDouble(str);
                return converted;
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }

            return 0;
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            OnClosed();
        }

        private void OnClosed()
        {
            AntennaEditorClosed?.Invoke();
        }

        private void OnPhiMinChanged(object sender, EventArgs e)
        {
            // Keeps min ≤ max: with max 100, setting min to 200 pulls max to 200. That assignment
            // fires OnPhiMaxChanged, whose check is then false, so there is no loop.
            if (numericPhiMin.Value > numericPhiMax.Value)
            {
                numericPhiMax.Value = numericPhiMin.Value;
            }

            UpdateAntennaMarker();
        }

        private void OnPhiMaxChanged(object sender, EventArgs e)
        {
            // Lowering max below min pulls min down to it, the mirror of OnPhiMinChanged.
            if (numericPhiMin.Value > numericPhiMax.Value)
            {
                numericPhiMin.Value = numericPhiMax.Value;
            }

            UpdateAntennaMarker();
        }

        private void OnThetaMinChanged(object sender, EventArgs e)
        {
            // Same rule for theta: raising min above max pulls max up.
            if (numericThetaMin.Value > numericThetaMax.Value)
            {
                numericThetaMax.Value = numericThetaMin.Value;
            }

            UpdateAntennaMarker();
        }

        private void OnThetaMaxChanged(object sender, EventArgs e)
        {
            // Lowering theta max below min pulls min down.
            if (numericThetaMin.Value > numericThetaMax.Value)
            {
                numericThetaMin.Value = numericThetaMax.Value;
            }

            UpdateAntennaMarker();
        }

        private void UpdateAntennaMarker()
        {
            // Values are cast to int, which truncates. The angle controls have no decimal places,
            // so nothing is lost.
            antennaView.SetMarkerRanges((int)numericThetaMin.Value, (int)numericThetaMax.Value, (int)numericPhiMin.Value, (int)numericPhiMax.Value);
        }

        protected override void Dispose(bool disposing)
        {
            // components holds designer-created non-control resources; it stays null if the
            // designer added none.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every UI event: the button clicks, the grid's
        /// CellValueChanged, the combo's SelectedIndexChanged, each angle control's ValueChanged
        /// and FormClosed.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle thetaCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle phiCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle valueCellStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AntennaPatternEditor));
            this.tableLayoutPanel = new TableLayoutPanel();
            this.lblFrequency = new Label();
            this.btnAddFrequency = new Button();
            this.antennaView = new AntennaView();
            this.btnRemoveFrequency = new Button();
            this.tvAntenna = new DataGridView();
            this.ColumnTheta = new DataGridViewTextBoxColumn();
            this.ColumnPhi = new DataGridViewTextBoxColumn();
            this.ColumnValue = new DataGridViewTextBoxColumn();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lblPhi = new Label();
            this.lblTheta = new Label();
            this.lblPhiFrom = new Label();
            this.lblThetaFrom = new Label();
            this.lblPhiTo = new Label();
            this.lblThetaTo = new Label();
            this.lblValue = new Label();
            // NumericCtrl takes the typed text when the field is left: Mono's NumericUpDown misses
            // a typed value that changes its text only once (one digit over the selected text).
            this.numericPhiMin = new NumericCtrl();
            this.numericPhiMax = new NumericCtrl();
            this.numericThetaMax = new NumericCtrl();
            this.numericThetaMin = new NumericCtrl();
            this.numericValue = new NumericCtrl();
            this.btnAccept = new Button();
            this.cboxMeasurement = new ComboBoxAntennaFrequency();
            this.tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)this.tvAntenna).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)this.numericPhiMin).BeginInit();
            ((ISupportInitialize)this.numericPhiMax).BeginInit();
            ((ISupportInitialize)this.numericThetaMax).BeginInit();
            ((ISupportInitialize)this.numericThetaMin).BeginInit();
            ((ISupportInitialize)this.numericValue).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 5;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.lblFrequency, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.btnAddFrequency, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.antennaView, 4, 0);
            this.tableLayoutPanel.Controls.Add(this.btnRemoveFrequency, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.tvAntenna, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel1, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.cboxMeasurement, 1, 0);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.Size = new Size(912, 461);
            this.tableLayoutPanel.TabIndex = 1;
            // 
            // lblFrequency
            // 
            this.lblFrequency.AutoSize = true;
            this.lblFrequency.Dock = DockStyle.Fill;
            this.lblFrequency.Location = new Point(3, 0);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Size = new Size(57, 29);
            this.lblFrequency.TabIndex = 7;
            this.lblFrequency.Text = "Frequency";
            this.lblFrequency.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnAddFrequency
            // 
            this.btnAddFrequency.Location = new Point(192, 3);
            this.btnAddFrequency.Name = "btnAddFrequency";
            this.btnAddFrequency.Size = new Size(70, 23);
            this.btnAddFrequency.TabIndex = 8;
            this.btnAddFrequency.Text = "Add";
            this.btnAddFrequency.UseVisualStyleBackColor = true;
            this.btnAddFrequency.Click += new EventHandler(this.OnAddFrequency);
            // 
            // antennaView
            // 
            this.antennaView.Dock = DockStyle.Fill;
            this.antennaView.Location = new Point(344, 3);
            this.antennaView.Name = "antennaView";
            this.tableLayoutPanel.SetRowSpan(this.antennaView, 3);
            this.antennaView.Size = new Size(565, 455);
            this.antennaView.TabIndex = 0;
            // 
            // btnRemoveFrequency
            // 
            this.btnRemoveFrequency.Dock = DockStyle.Fill;
            this.btnRemoveFrequency.Location = new Point(268, 3);
            this.btnRemoveFrequency.Name = "btnRemoveFrequency";
            this.btnRemoveFrequency.Size = new Size(70, 23);
            this.btnRemoveFrequency.TabIndex = 9;
            this.btnRemoveFrequency.Text = "Remove";
            this.btnRemoveFrequency.UseVisualStyleBackColor = true;
            this.btnRemoveFrequency.Click += new EventHandler(this.OnRemoveFrequency);
            // 
            // tvAntenna
            // 
            this.tvAntenna.AllowUserToAddRows = false;
            this.tvAntenna.AllowUserToDeleteRows = false;
            this.tvAntenna.AllowUserToResizeRows = false;
            this.tvAntenna.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tvAntenna.Columns.AddRange(new DataGridViewColumn[] {
            this.ColumnTheta,
            this.ColumnPhi,
            this.ColumnValue});
            this.tableLayoutPanel.SetColumnSpan(this.tvAntenna, 4);
            this.tvAntenna.Dock = DockStyle.Fill;
            this.tvAntenna.Location = new Point(3, 32);
            this.tvAntenna.Name = "tvAntenna";
            this.tvAntenna.Size = new Size(335, 339);
            this.tvAntenna.TabIndex = 5;
            this.tvAntenna.CellValueChanged += new DataGridViewCellEventHandler(this.OnCellValueChanged);
            // 
            // ColumnTheta
            // 
            this.ColumnTheta.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            thetaCellStyle.Format = "E6";
            thetaCellStyle.NullValue = null;
            this.ColumnTheta.DefaultCellStyle = thetaCellStyle;
            this.ColumnTheta.HeaderText = "Θ (Theta)";
            this.ColumnTheta.Name = "ColumnTheta";
            this.ColumnTheta.ReadOnly = true;
            this.ColumnTheta.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ColumnTheta.Width = 57;
            // 
            // ColumnPhi
            // 
            this.ColumnPhi.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            phiCellStyle.Format = "E6";
            phiCellStyle.NullValue = null;
            this.ColumnPhi.DefaultCellStyle = phiCellStyle;
            this.ColumnPhi.HeaderText = "Φ (Phi)";
            this.ColumnPhi.Name = "ColumnPhi";
            this.ColumnPhi.ReadOnly = true;
            this.ColumnPhi.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ColumnPhi.Width = 47;
            // 
            // ColumnValue
            // 
            this.ColumnValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            valueCellStyle.Format = "N3";
            valueCellStyle.NullValue = null;
            this.ColumnValue.DefaultCellStyle = valueCellStyle;
            this.ColumnValue.HeaderText = "Value (dB)";
            this.ColumnValue.Name = "ColumnValue";
            this.ColumnValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanel1, 4);
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblPhi, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblTheta, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPhiFrom, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblThetaFrom, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPhiTo, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblThetaTo, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblValue, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.numericPhiMin, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.numericPhiMax, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.numericThetaMax, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.numericThetaMin, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.numericValue, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnAccept, 4, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(3, 377);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(335, 81);
            this.tableLayoutPanel1.TabIndex = 12;
            // 
            // lblPhi
            // 
            this.lblPhi.AutoSize = true;
            this.lblPhi.Dock = DockStyle.Fill;
            this.lblPhi.Location = new Point(3, 0);
            this.lblPhi.Name = "lblPhi";
            this.lblPhi.Size = new Size(51, 26);
            this.lblPhi.TabIndex = 0;
            this.lblPhi.Text = "Φ (Phi)";
            this.lblPhi.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTheta
            // 
            this.lblTheta.AutoSize = true;
            this.lblTheta.Dock = DockStyle.Fill;
            this.lblTheta.Location = new Point(3, 26);
            this.lblTheta.Name = "lblTheta";
            this.lblTheta.Size = new Size(51, 26);
            this.lblTheta.TabIndex = 1;
            this.lblTheta.Text = "Θ (Theta)";
            this.lblTheta.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblPhiFrom
            // 
            this.lblPhiFrom.AutoSize = true;
            this.lblPhiFrom.Dock = DockStyle.Fill;
            this.lblPhiFrom.Location = new Point(60, 0);
            this.lblPhiFrom.Name = "lblPhiFrom";
            this.lblPhiFrom.Size = new Size(27, 26);
            this.lblPhiFrom.TabIndex = 2;
            this.lblPhiFrom.Text = "from";
            this.lblPhiFrom.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblThetaFrom
            // 
            this.lblThetaFrom.AutoSize = true;
            this.lblThetaFrom.Dock = DockStyle.Fill;
            this.lblThetaFrom.Location = new Point(60, 26);
            this.lblThetaFrom.Name = "lblThetaFrom";
            this.lblThetaFrom.Size = new Size(27, 26);
            this.lblThetaFrom.TabIndex = 3;
            this.lblThetaFrom.Text = "from";
            this.lblThetaFrom.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblPhiTo
            // 
            this.lblPhiTo.AutoSize = true;
            this.lblPhiTo.Dock = DockStyle.Fill;
            this.lblPhiTo.Location = new Point(169, 0);
            this.lblPhiTo.Name = "lblPhiTo";
            this.lblPhiTo.Size = new Size(16, 26);
            this.lblPhiTo.TabIndex = 4;
            this.lblPhiTo.Text = "to";
            this.lblPhiTo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblThetaTo
            // 
            this.lblThetaTo.AutoSize = true;
            this.lblThetaTo.Dock = DockStyle.Fill;
            this.lblThetaTo.Location = new Point(169, 26);
            this.lblThetaTo.Name = "lblThetaTo";
            this.lblThetaTo.Size = new Size(16, 26);
            this.lblThetaTo.TabIndex = 5;
            this.lblThetaTo.Text = "to";
            this.lblThetaTo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Dock = DockStyle.Fill;
            this.lblValue.Location = new Point(3, 52);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new Size(51, 29);
            this.lblValue.TabIndex = 6;
            this.lblValue.Text = "Value";
            this.lblValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numericPhiMin
            // 
            this.numericPhiMin.Dock = DockStyle.Fill;
            this.numericPhiMin.Location = new Point(93, 3);
            this.numericPhiMin.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.numericPhiMin.Name = "numericPhiMin";
            this.numericPhiMin.Size = new Size(70, 20);
            this.numericPhiMin.TabIndex = 7;
            this.numericPhiMin.ValueChanged += new EventHandler(this.OnPhiMinChanged);
            // 
            // numericPhiMax
            // 
            this.numericPhiMax.Dock = DockStyle.Fill;
            this.numericPhiMax.Location = new Point(191, 3);
            this.numericPhiMax.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.numericPhiMax.Name = "numericPhiMax";
            this.numericPhiMax.Size = new Size(70, 20);
            this.numericPhiMax.TabIndex = 8;
            this.numericPhiMax.ValueChanged += new EventHandler(this.OnPhiMaxChanged);
            // 
            // numericThetaMax
            // 
            this.numericThetaMax.Dock = DockStyle.Fill;
            this.numericThetaMax.Location = new Point(191, 29);
            this.numericThetaMax.Maximum = new decimal(new int[] { 180, 0, 0, 0 });
            this.numericThetaMax.Name = "numericThetaMax";
            this.numericThetaMax.Size = new Size(70, 20);
            this.numericThetaMax.TabIndex = 9;
            this.numericThetaMax.ValueChanged += new EventHandler(this.OnThetaMaxChanged);
            // 
            // numericThetaMin
            // 
            this.numericThetaMin.Dock = DockStyle.Fill;
            this.numericThetaMin.Location = new Point(93, 29);
            this.numericThetaMin.Maximum = new decimal(new int[] { 180, 0, 0, 0 });
            this.numericThetaMin.Name = "numericThetaMin";
            this.numericThetaMin.Size = new Size(70, 20);
            this.numericThetaMin.TabIndex = 10;
            this.numericThetaMin.ValueChanged += new EventHandler(this.OnThetaMinChanged);
            // 
            // numericValue
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.numericValue, 2);
            this.numericValue.DecimalPlaces = 3;
            this.numericValue.Dock = DockStyle.Fill;
            this.numericValue.Location = new Point(60, 55);
            this.numericValue.Minimum = new decimal(new int[] { 100, 0, 0, int.MinValue });
            this.numericValue.Name = "numericValue";
            this.numericValue.Size = new Size(103, 20);
            this.numericValue.TabIndex = 11;
            // 
            // btnAccept
            // 
            this.btnAccept.Dock = DockStyle.Fill;
            this.btnAccept.Location = new Point(191, 55);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new Size(70, 23);
            this.btnAccept.TabIndex = 12;
            this.btnAccept.Text = "Accept";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new EventHandler(this.OnUpdateRange);
            // 
            // cboxMeasurement
            // 
            this.cboxMeasurement.Dock = DockStyle.Fill;
            this.cboxMeasurement.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboxMeasurement.FormattingEnabled = true;
            this.cboxMeasurement.Location = new Point(66, 3);
            this.cboxMeasurement.Name = "cboxMeasurement";
            this.cboxMeasurement.Size = new Size(120, 21);
            this.cboxMeasurement.TabIndex = 13;
            this.cboxMeasurement.SelectedIndexChanged += new EventHandler(this.OnSelectedFrequencyChanged);
            // 
            // AntennaPatternEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(912, 461);
            this.Controls.Add(this.tableLayoutPanel);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "AntennaPatternEditor";
            this.Text = "AntennaPatternEditor";
            this.FormClosed += new FormClosedEventHandler(this.OnFormClosed);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)this.tvAntenna).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)this.numericPhiMin).EndInit();
            ((ISupportInitialize)this.numericPhiMax).EndInit();
            ((ISupportInitialize)this.numericThetaMax).EndInit();
            ((ISupportInitialize)this.numericThetaMin).EndInit();
            ((ISupportInitialize)this.numericValue).EndInit();
            this.ResumeLayout(false);
        }
    }
}
