/*
 * Edits a relative-power event: a numeric control holds the power in decibels, and a checkbox
 * holds the option not to adjust noise power. EventToView loads an event and enables the checkbox
 * only for channel or satellite-ID targets. ViewToEvent writes both values back into the loaded
 * event object.
 */
using WelleVia.Editors.Events;
using GsgUi.Translation;
using TalriTiaAppUtilities.Units;

namespace GsgUi.Editors.EventEditor
{
    public partial class GsgEventEditorRelPower : GsgEventEditor
    {
        /// <summary>
        /// Null until EventToView loads an event; ViewToEvent does nothing before then.
        /// </summary>
        private GsgEventRelPower eventRelPower = null;

        public GsgEventEditorRelPower() : base()
        {
            this.InitializeComponent();
            this.Localize();
            GsgEventEditor.SetupDoubleNumericCtrl(this.numericRelPower, 0, -100, 100, 1, GsgUiTranslation.EventParamRelPowerDescr());
        }

        private void Localize()
        {
            labelRelPower.Text = TalriTiaAppUtilities.Units.UnitsUtils.CombineWithUnits(GsgUiTranslation.EventParamRelPowerLabel(), UnitsOfMeasure.Decibel);
            checkBoxDontAdjustNoise.Text = GsgUiTranslation.EventParamDontAdjustNoisePower();
        }

        public override void EventToView(GsgEvent gsgEvent)
        {
            if (gsgEvent.Type != GsgEventType.RelPower)
                return;

            this.eventRelPower = (GsgEventRelPower)gsgEvent;
            this.RelPowerValue = this.eventRelPower.RelPower.Value;
            this.checkBoxDontAdjustNoise.Checked = this.eventRelPower.OptionalDontAdjustNoisePower.Value;
            this.UpdateNoiseCheckboxEnabledStatus();
        }

        private bool GetNoiseFlagValue()
        {
            // A checked box counts only for channel or satellite-ID targets, so a box left checked
            // but disabled stores false.
            return this.checkBoxDontAdjustNoise.Checked && (this.eventRelPower.IsChannelTarget() || this.eventRelPower.IsSatelliteIdTarget());
        }

        private void UpdateNoiseCheckboxEnabledStatus()
        {
            // This runs on each load, since the target of the loaded event decides whether the
            // option applies.
            this.checkBoxDontAdjustNoise.Enabled = (this.eventRelPower.IsChannelTarget() || this.eventRelPower.IsSatelliteIdTarget());
        }

        public override void ViewToEvent()
        {
            if (this.eventRelPower == null)
                return;

            this.eventRelPower.Set(this.numericRelPower.DoubleValue, this.GetNoiseFlagValue());                
        }

        public double RelPowerValue
        {
            get { return this.numericRelPower.DoubleValue; }
            set { this.numericRelPower.DoubleValue = value; }
        }
    }
}
