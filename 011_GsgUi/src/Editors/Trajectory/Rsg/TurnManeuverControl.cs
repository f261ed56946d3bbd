using System;
using WelleVia.Editors.Trajectory.Rsg;
using TalriTiaAppControls.General;
using TalriTiaAppUtilities.Units;
using GsgUi.Translation;
using TalriTiaAppControls.Controls;

namespace GsgUi.Editors.Trajectory.Rsg
{
    /// <summary>
    /// Edits one turn maneuver: its duration and direction, either a heading change (optionally
    /// flown at a constant radius) or a turning radius, and optional initial and final speeds.
    /// </summary>
    public class TurnManeuverControl : System.Windows.Forms.UserControl
    {
        private static readonly ValueDescription HeadingChangeDesc = new ValueDescription(UnitsOfMeasure.Degrees, 90.0, 0.0, 3600.0, 3);
        private static readonly ValueDescription RadiusDesc = new ValueDescription(UnitsOfMeasure.Meters, 100.0, 0.0, 5000000.0, 2);

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAdvanced;
        private System.Windows.Forms.Label labelDuration;
        private TimeSpanCtrl timeSpanDuration;
        private System.Windows.Forms.RadioButton radioButtonLeftTurn;
        private System.Windows.Forms.RadioButton radioButtonRightTurn;
        private System.Windows.Forms.FlowLayoutPanel panelDirection;
        private System.Windows.Forms.RadioButton radioButtonHeadingChange;
        private NumericCtrl numericHeadingChange;
        private System.Windows.Forms.CheckBox checkBoxConstantRadius;
        private System.Windows.Forms.RadioButton radioButtonRadius;
        private NumericCtrl numericRadius;
        private System.Windows.Forms.GroupBox groupBoxAdvanced;
        private System.Windows.Forms.CheckBox checkBoxInitialSpeed;
        private NumericCtrl numericInitialSpeed;
        private System.Windows.Forms.CheckBox checkBoxFinalSpeed;
        private NumericCtrl numericFinalSpeed;
        private System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();

        public TurnManeuverControl()
        {
            InitializeComponent();

            // The designer builds the control without running localization, unit setup or event
            // wiring.
            if( IdeParams.IsDesignMode() )
                return;

            Localize();
            ConfigureControls();
            UpdateControlsEnabledState();

            System.Windows.Forms.Control[] controls = { radioButtonHeadingChange, radioButtonRadius, checkBoxInitialSpeed, checkBoxFinalSpeed };
            foreach( var control in controls )
                control.Click += (o, e) => UpdateControlsEnabledState();
        }

        #region Public API

        public TimeSpan Duration
        {
            get { return timeSpanDuration.Interval; }
        }

        /// <summary>
        /// Null when the box is unchecked: the speed the vehicle has at the start is kept.
        /// </summary>
        public double? InitialSpeed
        {
            get { return checkBoxInitialSpeed.Checked ? (double?)(double)numericInitialSpeed.Value : null; }
        }

        /// <summary>
        /// Null when the box is unchecked: no speed change is applied during the turn.
        /// </summary>
        public double? FinalSpeed
        {
            get { return checkBoxFinalSpeed.Checked ? (double?)(double)numericFinalSpeed.Value : null; }
        }

        public bool LeftTurn
        {
            get { return radioButtonLeftTurn.Checked; }
        }

        /// <summary>
        /// True when the turn is given by its heading change, false when by its radius.
        /// </summary>
        public bool HeadingChangeMode
        {
            get { return radioButtonHeadingChange.Checked; }
        }

        /// <summary>
        /// Heading change in degrees, always positive; the direction comes from LeftTurn.
        /// </summary>
        public double HeadingChangeValue
        {
            get { return (double)numericHeadingChange.Value; }
        }

        /// <summary>
        /// Turning radius in metres, always positive; the direction comes from LeftTurn.
        /// </summary>
        public double RadiusValue
        {
            get { return (double)numericRadius.Value; }
        }

        /// <summary>
        /// In heading change mode, flies the turn at the constant radius that gives the heading
        /// change over the duration, instead of at a constant heading rate.
        /// </summary>
        public bool ForceConstRadius
        {
            get { return checkBoxConstantRadius.Checked && checkBoxConstantRadius.Enabled; }
        }

        #endregion Public API

        #region Private implementation

        private void Localize()
        {
            labelDuration.Text = GsgUiTranslation.RsgEditorManeuverDuration();
            radioButtonLeftTurn.Text = GsgUiTranslation.RsgEditorTurnManeuverLeftTurn();
            radioButtonRightTurn.Text = GsgUiTranslation.RsgEditorTurnManeuverRightTurn();
            radioButtonHeadingChange.Text = GsgUiTranslation.RsgEditorTurnManeuverHeadingChange()
                + UnitsUtils.GetTranslatedUnitsOfMeasureLabelSuffix(UnitsOfMeasure.Degrees);
            checkBoxConstantRadius.Text = GsgUiTranslation.RsgEditorTurnManeuverConstantRadius();
            radioButtonRadius.Text = GsgUiTranslation.RsgEditorTurnManeuverRadius()
                + UnitsUtils.GetTranslatedUnitsOfMeasureLabelSuffix(UnitsOfMeasure.Meters);
            groupBoxAdvanced.Text = GsgUiTranslation.RsgEditorTurnManeuverAdvancedParams();
            checkBoxInitialSpeed.Text = GsgUiTranslation.RsgEditorManeuverInitialSpeed()
                + UnitsUtils.GetTranslatedUnitsOfMeasureLabelSuffix(UnitsOfMeasure.MetersPerSecond);
            checkBoxFinalSpeed.Text = GsgUiTranslation.RsgEditorManeuverFinalSpeed()
                + UnitsUtils.GetTranslatedUnitsOfMeasureLabelSuffix(UnitsOfMeasure.MetersPerSecond);
        }

        private void ConfigureControls()
        {
            UnitsDisplayUtils.ConfigureNumericControl( numericHeadingChange, HeadingChangeDesc, toolTip );
            UnitsDisplayUtils.ConfigureNumericControl( numericRadius, RadiusDesc, toolTip );
            UnitsDisplayUtils.ConfigureNumericControl( numericInitialSpeed, RsgParametersDesc.SpeedOverGroundUnsigned, toolTip );
            UnitsDisplayUtils.ConfigureNumericControl( numericFinalSpeed, RsgParametersDesc.SpeedOverGroundUnsigned, toolTip );
        }

        private void UpdateControlsEnabledState()
        {
            numericHeadingChange.Enabled = radioButtonHeadingChange.Checked;
            checkBoxConstantRadius.Enabled = radioButtonHeadingChange.Checked;
            numericRadius.Enabled = radioButtonRadius.Checked;
            numericInitialSpeed.Enabled = checkBoxInitialSpeed.Checked;
            numericFinalSpeed.Enabled = checkBoxFinalSpeed.Checked;
        }

        #endregion Private implementation

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if( disposing && ( components != null ) )
                components.Dispose();

            base.Dispose(disposing);
        }

        private static NumericCtrl CreateNumeric()
        {
            return new NumericCtrl
            {
                Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right,
                Size = new System.Drawing.Size(109, 20)
            };
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelDuration = new System.Windows.Forms.Label();
            this.timeSpanDuration = new TimeSpanCtrl();
            this.radioButtonLeftTurn = new System.Windows.Forms.RadioButton();
            this.radioButtonRightTurn = new System.Windows.Forms.RadioButton();
            this.panelDirection = new System.Windows.Forms.FlowLayoutPanel();
            this.radioButtonHeadingChange = new System.Windows.Forms.RadioButton();
            this.numericHeadingChange = CreateNumeric();
            this.checkBoxConstantRadius = new System.Windows.Forms.CheckBox();
            this.radioButtonRadius = new System.Windows.Forms.RadioButton();
            this.numericRadius = CreateNumeric();
            this.groupBoxAdvanced = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelAdvanced = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxInitialSpeed = new System.Windows.Forms.CheckBox();
            this.numericInitialSpeed = CreateNumeric();
            this.checkBoxFinalSpeed = new System.Windows.Forms.CheckBox();
            this.numericFinalSpeed = CreateNumeric();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxAdvanced.SuspendLayout();
            this.tableLayoutPanelAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelDuration, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.timeSpanDuration, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelDirection, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.radioButtonHeadingChange, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.numericHeadingChange, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxConstantRadius, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.radioButtonRadius, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.numericRadius, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxAdvanced, 0, 5);
            this.tableLayoutPanel1.SetColumnSpan(this.panelDirection, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxConstantRadius, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.groupBoxAdvanced, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // labelDuration
            // 
            this.labelDuration.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelDuration.AutoSize = true;
            this.labelDuration.Name = "labelDuration";
            this.labelDuration.Text = "<Duration:>";
            // 
            // timeSpanDuration
            // 
            this.timeSpanDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.timeSpanDuration.Interval = System.TimeSpan.Parse("00:00:10");
            this.timeSpanDuration.Name = "timeSpanDuration";
            this.timeSpanDuration.Size = new System.Drawing.Size(109, 20);
            this.timeSpanDuration.Step = 1D;
            // 
            // panelDirection: its own container, so its radio buttons form their own group
            // 
            this.panelDirection.AutoSize = true;
            this.panelDirection.Controls.Add(this.radioButtonLeftTurn);
            this.panelDirection.Controls.Add(this.radioButtonRightTurn);
            this.panelDirection.Name = "panelDirection";
            this.radioButtonLeftTurn.AutoSize = true;
            this.radioButtonLeftTurn.Name = "radioButtonLeftTurn";
            this.radioButtonLeftTurn.Text = "<Left turn>";
            this.radioButtonRightTurn.AutoSize = true;
            this.radioButtonRightTurn.Checked = true;
            this.radioButtonRightTurn.Name = "radioButtonRightTurn";
            this.radioButtonRightTurn.Text = "<Right turn>";
            // 
            // radioButtonHeadingChange / radioButtonRadius: the table's only radio buttons
            // 
            this.radioButtonHeadingChange.AutoSize = true;
            this.radioButtonHeadingChange.Checked = true;
            this.radioButtonHeadingChange.Name = "radioButtonHeadingChange";
            this.radioButtonHeadingChange.Text = "<Heading change:>";
            this.radioButtonRadius.AutoSize = true;
            this.radioButtonRadius.Name = "radioButtonRadius";
            this.radioButtonRadius.Text = "<Radius:>";
            // 
            // checkBoxConstantRadius
            // 
            this.checkBoxConstantRadius.AutoSize = true;
            this.checkBoxConstantRadius.Name = "checkBoxConstantRadius";
            this.checkBoxConstantRadius.Text = "<Constant radius>";
            // 
            // groupBoxAdvanced
            // 
            this.groupBoxAdvanced.AutoSize = true;
            this.groupBoxAdvanced.Controls.Add(this.tableLayoutPanelAdvanced);
            this.groupBoxAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxAdvanced.Name = "groupBoxAdvanced";
            this.groupBoxAdvanced.Text = "<Advanced parameters>";
            // 
            // tableLayoutPanelAdvanced: docked at the top, as its group box grows with a child docked Fill under Mono
            // 
            this.tableLayoutPanelAdvanced.AutoSize = true;
            this.tableLayoutPanelAdvanced.ColumnCount = 2;
            this.tableLayoutPanelAdvanced.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelAdvanced.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAdvanced.Controls.Add(this.checkBoxInitialSpeed, 0, 0);
            this.tableLayoutPanelAdvanced.Controls.Add(this.numericInitialSpeed, 1, 0);
            this.tableLayoutPanelAdvanced.Controls.Add(this.checkBoxFinalSpeed, 0, 1);
            this.tableLayoutPanelAdvanced.Controls.Add(this.numericFinalSpeed, 1, 1);
            this.tableLayoutPanelAdvanced.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelAdvanced.Name = "tableLayoutPanelAdvanced";
            this.tableLayoutPanelAdvanced.RowCount = 2;
            // 
            // checkBoxInitialSpeed / checkBoxFinalSpeed
            // 
            this.checkBoxInitialSpeed.AutoSize = true;
            this.checkBoxInitialSpeed.Name = "checkBoxInitialSpeed";
            this.checkBoxInitialSpeed.Text = "<Initial speed over ground:>";
            this.checkBoxFinalSpeed.AutoSize = true;
            this.checkBoxFinalSpeed.Name = "checkBoxFinalSpeed";
            this.checkBoxFinalSpeed.Text = "<Final speed over ground:>";
            // 
            // TurnManeuverControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "TurnManeuverControl";
            this.Size = new System.Drawing.Size(278, 230);
            this.tableLayoutPanelAdvanced.ResumeLayout(false);
            this.tableLayoutPanelAdvanced.PerformLayout();
            this.groupBoxAdvanced.ResumeLayout(false);
            this.groupBoxAdvanced.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
