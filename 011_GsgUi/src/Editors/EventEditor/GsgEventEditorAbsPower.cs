/*
 * Edits an absolute-power event. A combo picks On, Off or Value, a numeric field holds the power
 * in dB, and a checkbox holds the don't-adjust-noise option. EventToView keeps the event only when
 * its type is AbsPower, and ViewToEvent writes the view back into that same object, so nothing is
 * written until a matching event has been loaded. The combo items are translated strings, and the
 * AbsPowerType property maps between them and the enum by comparing text. The noise checkbox is
 * enabled, and its value passed on, only in Value mode for an event whose target is a channel or a
 * satellite ID.
 */
using TalriTiaAppControls.Controls;
using TalriTiaAppUtilities.Translation;
using TalriTiaAppUtilities.Units;
using WelleVia.Editors.Events;
using GsgUi.Translation;

namespace GsgUi.Editors.EventEditor
{
    public class GsgEventEditorAbsPower : GsgEventEditor
    {
        #region Construction
        public GsgEventEditorAbsPower()
        {
            InitializeComponent();
            // Localize must run before AbsPowerType is assigned, because it adds the combo items
            // that the setter looks up by their translated text.
            Localize();

            // arbitrary values to see most immediate effect when time is changed
            AbsPowerType = AbsPowerType.Off;
            // Range -1000 to 1000 dB at one decimal place, starting at 0.0.
            SetupDoubleNumericCtrl(numericAbsPower, 0.0, -1000, 1000, 1, GsgUiTranslation.EventParamAbsPowerDescr());
        }
        #endregion

        #region Private
        private void Localize()
        {
            labelAbsPower.Text = UnitsUtils.CombineWithUnits(GsgUiTranslation.EventParamAbsPowerLabel(), UnitsOfMeasure.Decibel);
            comboAbsPowerType.Items.Add(CommonTranslation.On());
            comboAbsPowerType.Items.Add(CommonTranslation.Off());
            comboAbsPowerType.Items.Add(CommonTranslation.Value());
            // Selecting index 0 (On) raises OnAbsPowerTypeChanged before any event is loaded.
            // UpdateNoiseCheckboxEnabledStatus handles this through its null check on
            // eventAbsPower.
            comboAbsPowerType.SelectedIndex = 0;
            checkBoxDontAdjustNoise.Text = GsgUiTranslation.EventParamDontAdjustNoisePower();
        }
        private GsgEventAbsPower eventAbsPower = null;

        #region Public interface
        public override void EventToView(GsgEvent gsgEvent)
        {
            // Events of any other type are ignored, and eventAbsPower keeps whatever event it held
            // before.
            if (gsgEvent.Type != GsgEventType.AbsPower)
            {
                return;
            }

            eventAbsPower = (GsgEventAbsPower)gsgEvent;

            // eventAbsPower is already assigned above, so the change handler this may raise checks
            // the targets of the new event.
            AbsPowerType = eventAbsPower.AbsPowerType;
            AbsPowerValue = eventAbsPower.AbsPower.Value;
            checkBoxDontAdjustNoise.Checked = eventAbsPower.OptionalDontAdjustNoisePower.Value;

            // Called explicitly because the combo only raises SelectedIndexChanged when the index
            // changes. When the new event has the same type as the old one, the checkbox state
            // must still be recomputed for the new event's target.
            UpdateNoiseCheckboxEnabledStatus();
        }

        public override void ViewToEvent()
        {
            if (eventAbsPower == null)
            {
                return;
            }

            // The numeric value is passed even in On or Off mode, while the noise flag is already
            // filtered by GetNoiseFlagValue.
            eventAbsPower.Set(numericAbsPower.DoubleValue, AbsPowerType, GetNoiseFlagValue());
        }
        #endregion Public interface
        #region UI handling

        private void OnAbsPowerTypeChanged(object sender, System.EventArgs e)
        {
            numericAbsPower.Enabled = AbsPowerType == AbsPowerType.Value;
            labelAbsPower.Enabled = AbsPowerType == AbsPowerType.Value;
            UpdateNoiseCheckboxEnabledStatus();
        }

        private bool GetNoiseFlagValue()
        {
            // The checkbox alone does not decide the flag. For example, a checked box in Off mode,
            // or with a target that is neither a channel nor a satellite ID, yields false. This is
            // only called from ViewToEvent after its null check, so eventAbsPower is set here.
            return checkBoxDontAdjustNoise.Checked &&
                    AbsPowerType == AbsPowerType.Value &&
                    (eventAbsPower.IsChannelTarget() || eventAbsPower.IsSatelliteIdTarget());
        }

        private void UpdateNoiseCheckboxEnabledStatus()
        {
            // The null check covers calls made before any event is loaded, as from the
            // constructor.
            checkBoxDontAdjustNoise.Enabled = AbsPowerType == AbsPowerType.Value &&
                                              eventAbsPower != null &&
                                              (eventAbsPower.IsChannelTarget() || eventAbsPower.IsSatelliteIdTarget());
        }

        #endregion UI handling

        #region Designer generated code

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox comboAbsPowerType;
        private TalriTiaAppControls.Controls.NumericCtrl numericAbsPower;
        private System.Windows.Forms.Label labelAbsPower;
        private System.Windows.Forms.CheckBox checkBoxDontAdjustNoise;

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.comboAbsPowerType = new System.Windows.Forms.ComboBox();
            this.numericAbsPower = new TalriTiaAppControls.Controls.NumericCtrl();
            this.labelAbsPower = new System.Windows.Forms.Label();
            this.checkBoxDontAdjustNoise = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericAbsPower)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.checkBoxDontAdjustNoise, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.comboAbsPowerType, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.numericAbsPower, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelAbsPower, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(280, 50);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // comboAbsPowerType
            // 
            this.comboAbsPowerType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboAbsPowerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAbsPowerType.FormattingEnabled = true;
            this.comboAbsPowerType.Location = new System.Drawing.Point(3, 3);
            this.comboAbsPowerType.MinimumSize = new System.Drawing.Size(80, 0);
            this.comboAbsPowerType.Name = "comboAbsPowerType";
            this.comboAbsPowerType.Size = new System.Drawing.Size(80, 21);
            this.comboAbsPowerType.TabIndex = 1;
            this.comboAbsPowerType.SelectedIndexChanged += new System.EventHandler(this.OnAbsPowerTypeChanged);
            // 
            // numericAbsPower
            // 
            this.numericAbsPower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericAbsPower.DoubleMaximum = 100D;
            this.numericAbsPower.DoubleMinimum = 0D;
            this.numericAbsPower.DoubleValue = 0D;
            this.numericAbsPower.IntMaximum = 100;
            this.numericAbsPower.IntMinimum = 0;
            this.numericAbsPower.IntValue = 0;
            this.numericAbsPower.Location = new System.Drawing.Point(89, 3);
            this.numericAbsPower.MinimumSize = new System.Drawing.Size(80, 0);
            this.numericAbsPower.Name = "numericAbsPower";
            this.numericAbsPower.SelectAllOnEnter = false;
            this.numericAbsPower.Size = new System.Drawing.Size(80, 20);
            this.numericAbsPower.TabIndex = 2;
            // 
            // labelAbsPower
            // 
            this.labelAbsPower.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelAbsPower.AutoSize = true;
            this.labelAbsPower.Location = new System.Drawing.Point(175, 7);
            this.labelAbsPower.Name = "labelAbsPower";
            this.labelAbsPower.Size = new System.Drawing.Size(102, 13);
            this.labelAbsPower.TabIndex = 2;
            this.labelAbsPower.Text = "Absolute power (dB)";
            // 
            // checkBoxDontAdjustNoise
            // 
            this.checkBoxDontAdjustNoise.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxDontAdjustNoise, 3);
            this.checkBoxDontAdjustNoise.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxDontAdjustNoise.Location = new System.Drawing.Point(3, 30);
            this.checkBoxDontAdjustNoise.Name = "checkBoxDontAdjustNoise";
            this.checkBoxDontAdjustNoise.Size = new System.Drawing.Size(274, 17);
            this.checkBoxDontAdjustNoise.TabIndex = 4;
            this.checkBoxDontAdjustNoise.Text = "Don\'t adjust noise power";
            this.checkBoxDontAdjustNoise.UseVisualStyleBackColor = true;
            // 
            // GsgEventEditorAbsPower
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "GsgEventEditorAbsPower";
            this.Size = new System.Drawing.Size(280, 50);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericAbsPower)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        #region Public properties
        public AbsPowerType AbsPowerType
        {
            get
            {
                // Reads the mode by comparing the selected item's text with each translation in
                // turn, and throws NotSupportedException when none matches.
                if (comboAbsPowerType.SelectedItem.ToString() == CommonTranslation.On())
                {
                    return AbsPowerType.On;                   
                }
                else if (comboAbsPowerType.SelectedItem.ToString() == CommonTranslation.Off())
                {
                    return AbsPowerType.Off;
                }
                else if (comboAbsPowerType.SelectedItem.ToString() == CommonTranslation.Value())
                {
                    return AbsPowerType.Value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }

            set
            {
                switch (value)
                {
                    case AbsPowerType.On:
                        // FindString returns the first item whose text starts with the given
                        // string. The enabled state of the field and label is set directly here as
                        // well as in the change handler, which only runs when the index changes.
                        comboAbsPowerType.SelectedIndex = comboAbsPowerType.FindString(CommonTranslation.On());
                        numericAbsPower.Enabled = false;
                        labelAbsPower.Enabled = false;
                        break;

                       
                    case AbsPowerType.Off:
                        comboAbsPowerType.SelectedIndex = comboAbsPowerType.FindString(CommonTranslation.Off());
                        numericAbsPower.Enabled = false;
                        labelAbsPower.Enabled = false;
                        break;

                    case AbsPowerType.Value:
                        comboAbsPowerType.SelectedIndex = comboAbsPowerType.FindString(CommonTranslation.Value());
                        numericAbsPower.Enabled = true;
                        labelAbsPower.Enabled = true;
                        break;

                    default:
                        {
                            throw new System.NotSupportedException();
                        }
                }
            }
        }

        /// <summary>
        /// Passes the value straight through to the numeric control, whatever the current mode.
        /// </summary>
        public double AbsPowerValue
        {
            get
            {
                return numericAbsPower.DoubleValue;
            }

            set
            {
                numericAbsPower.DoubleValue = value;
            }
        }
        #endregion
    }
}
