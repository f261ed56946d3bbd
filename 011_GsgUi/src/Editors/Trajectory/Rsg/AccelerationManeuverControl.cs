/*
 * A WinForms control collects the inputs of an acceleration maneuver: which quantities fix it
 * (duration, path distance, displacement, or duration with displacement), an optional initial
 * speed, a final speed, an acceleration and a speed-sign flag. The constructor localizes the
 * texts, configures the numeric inputs from parameter descriptors, computes the enabled state and
 * then wires click handlers, so each toggle re-runs the enabling rules. Callers read the read-only
 * properties and use Mode to know which values apply. The vertical flag picks vertical or
 * over-ground labels and descriptors.
 */
using System;
using WelleVia.Editors.Trajectory.Rsg;
using TalriTiaAppControls.General;
using TalriTiaAppUtilities.Units;
using GsgUi.Translation;
using TalriTiaAppControls.Controls;

namespace GsgUi.Editors.Trajectory.Rsg
{
    public class AccelerationManeuverControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Tells which inputs define the maneuver; Unknown is returned when no mode box is both
        /// checked and enabled.
        /// </summary>
        public enum CalcMode
        {
            Unknown,
            Duration,
            PathDistance,
            Displacement,
            DisplacementDuration,
        }

        /// <summary>
        /// Set once in the constructor and read by Localize and ConfigureControls.
        /// </summary>
        private readonly bool vertical;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private TimeSpanCtrl timeSpanDuration;
        private System.Windows.Forms.CheckBox checkBoxInitialSpeed;
        private NumericCtrl numericInitialSpeed;
        private NumericCtrl numericFinalSpeed;
        private System.Windows.Forms.Label labelFinalSpeed;
        /// <summary>
        /// These "radio button" fields are CheckBoxes, so several can be checked at once; exclusion
        /// comes only from the Enabled rules in UpdateControlsEnabledState.
        /// </summary>
        private System.Windows.Forms.CheckBox radioButtonDistance;
        private System.Windows.Forms.CheckBox radioButtonDuration;
        private NumericCtrl numericPathDistance;
        private System.Windows.Forms.CheckBox radioButtonDisplacement;
        private NumericCtrl numericDisplacement;
        private System.Windows.Forms.CheckBox checkBoxSpeedChangesSign;
        private System.Windows.Forms.Label labelAcceleration;
        private NumericCtrl numericAcceleration;
        private System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();

        public AccelerationManeuverControl(bool vertical = false)
        {
            this.vertical = vertical;

            InitializeComponent();

            // In design mode the constructor stops after building the layout, so no localization,
            // configuration or event wiring happens there.
            if( IdeParams.IsDesignMode() )
                return;

            Localize();
            ConfigureControls();
            // With the designer's all-unchecked boxes, the three mode boxes and the initial-speed
            // box start enabled, every value input starts disabled, and Mode is Unknown.
            UpdateControlsEnabledState(initial:true);
            ConnectControlsEvents();
        }

        private void ConnectControlsEvents()
        {
            // Only these five boxes trigger re-evaluation; editing a numeric value or the duration
            // does not.
            System.Windows.Forms.Control[] controls = { radioButtonDistance, radioButtonDuration, radioButtonDisplacement, checkBoxInitialSpeed, checkBoxSpeedChangesSign };
            foreach( var control in controls )
                control.Click += (o, e) => UpdateControlsEnabledState();
        }

        #region Public API

        /// <summary>
        /// Null unless the box is both checked and enabled, so a checked box that the rules
        /// disabled (duration plus displacement) still yields null.
        /// </summary>
        public double? InitialSpeed
        {
            get
            {
                if( checkBoxInitialSpeed.IsActivated() )
                    return (double)numericInitialSpeed.Value;

                return null;
            }
        }

        /// <summary>
        /// Returned whether or not the input is enabled; callers should check Mode before relying
        /// on it.
        /// </summary>
        public double FinalSpeed
        {
            get
            {
                return (double)numericFinalSpeed.Value;
            }
        }

        public TimeSpan Duration
        {
           get
            {
                return timeSpanDuration.Interval;
            }
        }

        public double Distance
        {
            get
            {
                return (double)numericPathDistance.Value;
            }
        }

        public double Displacement
        {
            get
            {
                return (double)numericDisplacement.Value;
            }
        }

        public bool SpeedChangesSign
        {
            get
            {
                return checkBoxSpeedChangesSign.Checked;
            }
        }

        public double Acceleration
        {
            get
            {
                return (double)numericAcceleration.Value;
            }
        }

        public CalcMode Mode
        {
            get
            {
                //Displacement and duration
                if( radioButtonDuration.IsActivated() && radioButtonDisplacement.IsActivated() )
                    return CalcMode.DisplacementDuration;

                //Duration
                if( radioButtonDuration.IsActivated() )
                    return CalcMode.Duration;

                //Path distance
                if( radioButtonDistance.IsActivated() )
                    return CalcMode.PathDistance;

                //Displacement
                if( radioButtonDisplacement.IsActivated() )
                    return CalcMode.Displacement;

                return CalcMode.Unknown;
            }
        }

        #endregion Public API


        #region Private implementation


        /// <summary>
        /// Each text is the translated name chosen by the vertical flag, followed by the translated
        /// unit suffix for metres, metres per second or metres per second squared.
        /// </summary>
        private void Localize()
        {
            radioButtonDuration.Text = GsgUiTranslation.RsgEditorManeuverDuration();

            radioButtonDistance.Text = vertical ? GsgUiTranslation.RsgEditorManeuverVerticalPathLength() : GsgUiTranslation.RsgEditorManeuverOverGroundPathLength();
            radioButtonDistance.Text += UnitsUtils.GetTranslatedUnitsOfMeasureLabelSuffix(UnitsOfMeasure.Meters);

            radioButtonDisplacement.Text = vertical ? GsgUiTranslation.RsgEditorManeuverVerticalDisplacement() : GsgUiTranslation.RsgEditorManeuverDisplacementOverGround();
            radioButtonDisplacement.Text += UnitsUtils.GetTranslatedUnitsOfMeasureLabelSuffix(UnitsOfMeasure.Meters);

            checkBoxInitialSpeed.Text = vertical ? GsgUiTranslation.RsgEditorManeuverInitialVerticalSpeed() : GsgUiTranslation.RsgEditorManeuverInitialSpeed();
            checkBoxInitialSpeed.Text += UnitsUtils.GetTranslatedUnitsOfMeasureLabelSuffix(UnitsOfMeasure.MetersPerSecond);

            labelFinalSpeed.Text = vertical ? GsgUiTranslation.RsgEditorManeuverFinalVerticalSpeed() : GsgUiTranslation.RsgEditorManeuverFinalSpeed();
            labelFinalSpeed.Text += UnitsUtils.GetTranslatedUnitsOfMeasureLabelSuffix(UnitsOfMeasure.MetersPerSecond);

            labelAcceleration.Text = vertical ? GsgUiTranslation.RsgEditorManeuverVerticalAcceleration() : GsgUiTranslation.RsgEditorManeuverAccelerationOverGround();
            labelAcceleration.Text += UnitsUtils.GetTranslatedUnitsOfMeasureLabelSuffix(UnitsOfMeasure.MetersPerSecondSquared);

            checkBoxSpeedChangesSign.Text = GsgUiTranslation.RsgEditorManeuverSpeedChangesItsSign();
        }

        /// <summary>
        /// Initial speed over ground uses the unsigned descriptor and final speed the signed one;
        /// in vertical mode both use VerticalSpeed.
        /// </summary>
        private void ConfigureControls()
        {
            UnitsDisplayUtils.ConfigureNumericControl( numericPathDistance, RsgParametersDesc.PathDistance, toolTip );
            UnitsDisplayUtils.ConfigureNumericControl( numericDisplacement, RsgParametersDesc.Displacement, toolTip );
            UnitsDisplayUtils.ConfigureNumericControl( numericAcceleration, vertical ? RsgParametersDesc.VerticalAcceleration : RsgParametersDesc.AccelerationOverGround, toolTip );
            var speedDesc = ( vertical ? RsgParametersDesc.VerticalSpeed : RsgParametersDesc.SpeedOverGroundUnsigned );
            UnitsDisplayUtils.ConfigureNumericControl( numericInitialSpeed, speedDesc, toolTip );
            UnitsDisplayUtils.ConfigureNumericControl( numericFinalSpeed, ( vertical ? RsgParametersDesc.VerticalSpeed : RsgParametersDesc.SpeedOverGroundSigned ), toolTip );
        }

        // Just switches controls of acceleration, displacement and normal maneuvers
        private void UpdateControlsEnabledState(bool initial = false)
        {
            // Radio buttons
            radioButtonDuration.Enabled = ! radioButtonDistance.Checked;
            // Path distance excludes both other modes, while duration and displacement may be
            // combined: checking Distance disables Duration and Displacement, and checking
            // Duration disables only Distance.
            radioButtonDistance.Enabled = ! radioButtonDuration.Checked && ! radioButtonDisplacement.Checked;
            radioButtonDisplacement.Enabled = ! radioButtonDistance.Checked;

            // Simple params
            timeSpanDuration.Enabled = radioButtonDuration.IsActivated();
            numericPathDistance.Enabled = radioButtonDistance.IsActivated();
            numericDisplacement.Enabled = radioButtonDisplacement.IsActivated();

            // Initial speed
            checkBoxInitialSpeed.Enabled = ! radioButtonDuration.IsActivated() || ! radioButtonDisplacement.IsActivated();
            // Must follow the previous line, because IsActivated reads the Enabled value just
            // assigned to the checkbox.
            numericInitialSpeed.Enabled = checkBoxInitialSpeed.IsActivated();

            // Acceleration and final speed enablement
            bool dispMode = Mode == CalcMode.Displacement;
            // Mode is read after the Enabled updates above, so it reflects the boxes as they are
            // now enabled.
            bool dispDurMode = Mode == CalcMode.DisplacementDuration;
            // Final speed is an input only in Duration or PathDistance mode; in the displacement
            // modes it is not editable.
            labelFinalSpeed.Enabled = numericFinalSpeed.Enabled = Mode == CalcMode.Duration || Mode == CalcMode.PathDistance;
            checkBoxSpeedChangesSign.Enabled = dispMode;
            // Acceleration is enabled in Displacement and DisplacementDuration modes, while the
            // sign flag applies to Displacement alone.
            labelAcceleration.Enabled = numericAcceleration.Enabled = dispMode ? true : dispDurMode;
        }

        #endregion Private implementation


        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if( disposing && ( components != null ) )
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-column table with labels or checkboxes on the left and inputs on the right,
        /// in rows zero to six plus a fixed ten-pixel last row; the angle-bracket texts are
        /// overwritten by Localize at run time.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonDuration = new System.Windows.Forms.CheckBox();
            this.radioButtonDistance = new System.Windows.Forms.CheckBox();
            this.numericPathDistance = new NumericCtrl();
            this.radioButtonDisplacement = new System.Windows.Forms.CheckBox();
            this.numericDisplacement = new NumericCtrl();
            this.labelFinalSpeed = new System.Windows.Forms.Label();
            this.numericFinalSpeed = new NumericCtrl();
            this.timeSpanDuration = new TimeSpanCtrl();
            this.checkBoxInitialSpeed = new System.Windows.Forms.CheckBox();
            this.numericInitialSpeed = new NumericCtrl();
            this.labelAcceleration = new System.Windows.Forms.Label();
            this.numericAcceleration = new NumericCtrl();
            this.checkBoxSpeedChangesSign = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPathDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDisplacement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFinalSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericInitialSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAcceleration)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.radioButtonDuration, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.radioButtonDistance, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.numericPathDistance, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.radioButtonDisplacement, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.numericDisplacement, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelFinalSpeed, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.numericFinalSpeed, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.timeSpanDuration, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxInitialSpeed, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.numericInitialSpeed, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelAcceleration, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.numericAcceleration, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxSpeedChangesSign, 0, 6);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(278, 201);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // radioButtonDuration
            // 
            this.radioButtonDuration.AutoSize = true;
            this.radioButtonDuration.Location = new System.Drawing.Point(3, 3);
            this.radioButtonDuration.Name = "radioButtonDuration";
            this.radioButtonDuration.Size = new System.Drawing.Size(81, 17);
            this.radioButtonDuration.TabIndex = 0;
            this.radioButtonDuration.Text = "<Duration:>";
            this.radioButtonDuration.UseVisualStyleBackColor = true;
            // 
            // radioButtonDistance
            // 
            this.radioButtonDistance.AutoSize = true;
            this.radioButtonDistance.Location = new System.Drawing.Point(3, 29);
            this.radioButtonDistance.Name = "radioButtonDistance";
            this.radioButtonDistance.Size = new System.Drawing.Size(106, 17);
            this.radioButtonDistance.TabIndex = 2;
            this.radioButtonDistance.Text = "<Path distance:>";
            this.radioButtonDistance.UseVisualStyleBackColor = true;
            // 
            // numericPathDistance
            // 
            this.numericPathDistance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numericPathDistance.DoubleMaximum = 100D;
            this.numericPathDistance.DoubleMinimum = 0D;
            this.numericPathDistance.DoubleValue = 0D;
            this.numericPathDistance.IntMaximum = 100;
            this.numericPathDistance.IntMinimum = 0;
            this.numericPathDistance.IntValue = 0;
            this.numericPathDistance.Location = new System.Drawing.Point(166, 29);
            this.numericPathDistance.Name = "numericPathDistance";
            this.numericPathDistance.Size = new System.Drawing.Size(109, 20);
            this.numericPathDistance.TabIndex = 3;
            // 
            // radioButtonDisplacement
            // 
            this.radioButtonDisplacement.AutoSize = true;
            this.radioButtonDisplacement.Location = new System.Drawing.Point(3, 55);
            this.radioButtonDisplacement.Name = "radioButtonDisplacement";
            this.radioButtonDisplacement.Size = new System.Drawing.Size(105, 17);
            this.radioButtonDisplacement.TabIndex = 4;
            this.radioButtonDisplacement.Text = "<Displacement:>";
            this.radioButtonDisplacement.UseVisualStyleBackColor = true;
            // 
            // numericDisplacement
            // 
            this.numericDisplacement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numericDisplacement.DoubleMaximum = 100D;
            this.numericDisplacement.DoubleMinimum = 0D;
            this.numericDisplacement.DoubleValue = 0D;
            this.numericDisplacement.IntMaximum = 100;
            this.numericDisplacement.IntMinimum = 0;
            this.numericDisplacement.IntValue = 0;
            this.numericDisplacement.Location = new System.Drawing.Point(166, 55);
            this.numericDisplacement.Name = "numericDisplacement";
            this.numericDisplacement.Size = new System.Drawing.Size(109, 20);
            this.numericDisplacement.TabIndex = 5;
            // 
            // labelFinalSpeed
            // 
            this.labelFinalSpeed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelFinalSpeed.AutoSize = true;
            this.labelFinalSpeed.Location = new System.Drawing.Point(3, 110);
            this.labelFinalSpeed.Name = "labelFinalSpeed";
            this.labelFinalSpeed.Size = new System.Drawing.Size(136, 13);
            this.labelFinalSpeed.TabIndex = 8;
            this.labelFinalSpeed.Text = "<Final speed over ground:>";
            // 
            // numericFinalSpeed
            // 
            this.numericFinalSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numericFinalSpeed.DoubleMaximum = 100D;
            this.numericFinalSpeed.DoubleMinimum = 0D;
            this.numericFinalSpeed.DoubleValue = 0D;
            this.numericFinalSpeed.IntMaximum = 100;
            this.numericFinalSpeed.IntMinimum = 0;
            this.numericFinalSpeed.IntValue = 0;
            this.numericFinalSpeed.Location = new System.Drawing.Point(166, 107);
            this.numericFinalSpeed.Name = "numericFinalSpeed";
            this.numericFinalSpeed.Size = new System.Drawing.Size(109, 20);
            this.numericFinalSpeed.TabIndex = 9;
            // 
            // timeSpanDuration
            // 
            this.timeSpanDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.timeSpanDuration.Interval = System.TimeSpan.Parse("00:00:00");
            this.timeSpanDuration.Location = new System.Drawing.Point(166, 3);
            this.timeSpanDuration.Name = "timeSpanDuration";
            this.timeSpanDuration.Seconds = 0D;
            this.timeSpanDuration.Size = new System.Drawing.Size(109, 20);
            this.timeSpanDuration.Step = 1D;
            this.timeSpanDuration.TabIndex = 1;
            this.timeSpanDuration.Text = "00:00:00";
            // 
            // checkBoxInitialSpeed
            // 
            this.checkBoxInitialSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxInitialSpeed.AutoSize = true;
            this.checkBoxInitialSpeed.Location = new System.Drawing.Point(3, 82);
            this.checkBoxInitialSpeed.Name = "checkBoxInitialSpeed";
            this.checkBoxInitialSpeed.Size = new System.Drawing.Size(157, 17);
            this.checkBoxInitialSpeed.TabIndex = 6;
            this.checkBoxInitialSpeed.Text = "<Initial speed over ground:>";
            this.checkBoxInitialSpeed.UseVisualStyleBackColor = true;
            // 
            // numericInitialSpeed
            // 
            this.numericInitialSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numericInitialSpeed.DoubleMaximum = 100D;
            this.numericInitialSpeed.DoubleMinimum = 0D;
            this.numericInitialSpeed.DoubleValue = 0D;
            this.numericInitialSpeed.IntMaximum = 100;
            this.numericInitialSpeed.IntMinimum = 0;
            this.numericInitialSpeed.IntValue = 0;
            this.numericInitialSpeed.Location = new System.Drawing.Point(166, 81);
            this.numericInitialSpeed.Name = "numericInitialSpeed";
            this.numericInitialSpeed.Size = new System.Drawing.Size(109, 20);
            this.numericInitialSpeed.TabIndex = 7;
            // 
            // labelAcceleration
            // 
            this.labelAcceleration.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelAcceleration.AutoSize = true;
            this.labelAcceleration.Location = new System.Drawing.Point(3, 136);
            this.labelAcceleration.Margin = new System.Windows.Forms.Padding(3);
            this.labelAcceleration.Name = "labelAcceleration";
            this.labelAcceleration.Size = new System.Drawing.Size(81, 13);
            this.labelAcceleration.TabIndex = 10;
            this.labelAcceleration.Text = "<Acceleration:>";
            // 
            // numericAcceleration
            // 
            this.numericAcceleration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numericAcceleration.DoubleMaximum = 100D;
            this.numericAcceleration.DoubleMinimum = 0D;
            this.numericAcceleration.DoubleValue = 0D;
            this.numericAcceleration.IntMaximum = 100;
            this.numericAcceleration.IntMinimum = 0;
            this.numericAcceleration.IntValue = 0;
            this.numericAcceleration.Location = new System.Drawing.Point(166, 133);
            this.numericAcceleration.Name = "numericAcceleration";
            this.numericAcceleration.Size = new System.Drawing.Size(109, 20);
            this.numericAcceleration.TabIndex = 11;
            // 
            // checkBoxSpeedChangesSign
            // 
            this.checkBoxSpeedChangesSign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxSpeedChangesSign.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxSpeedChangesSign, 2);
            this.checkBoxSpeedChangesSign.Location = new System.Drawing.Point(3, 159);
            this.checkBoxSpeedChangesSign.Name = "checkBoxSpeedChangesSign";
            this.checkBoxSpeedChangesSign.Size = new System.Drawing.Size(272, 17);
            this.checkBoxSpeedChangesSign.TabIndex = 12;
            this.checkBoxSpeedChangesSign.Text = "<Speed changes its sign:>";
            this.checkBoxSpeedChangesSign.UseVisualStyleBackColor = true;
            // 
            // AccelerationManeuverControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "AccelerationManeuverControl";
            this.Size = new System.Drawing.Size(278, 201);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPathDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDisplacement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFinalSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericInitialSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAcceleration)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    static class CheckBoxExtensions
    {
        /// <summary>
        /// A box counts as on only when it is checked and enabled, so disabling a checked box
        /// switches its option off without clearing the tick.
        /// </summary>
        public static bool IsActivated(this System.Windows.Forms.CheckBox checkBox)
        {
            return checkBox.Checked && checkBox.Enabled;
        }
    }
}
