/*
 * Edits a duplicate event through a user control whose numeric fields and check box are exposed as
 * typed properties. EventToView binds a duplicate event and copies its values into the controls.
 * ViewToEvent later writes the control values back into that same bound object, so EventToView
 * must run first or ViewToEvent does nothing. The target channel is optional: the check box
 * decides whether a channel is written or cleared, and it also enables or disables the channel
 * field and its label. The effective time field is shown but kept disabled.
 */
using TalriTiaAppUtilities.Units;
using WelleVia.Editors.Events;
using GsgUi.Translation;
using System;
using System.Windows.Forms;

namespace GsgUi.Editors.EventEditor
{
    public partial class GsgEventEditorDuplicate : GsgEventEditor
    {
        // [ Members ] =================================================================================================
        private GsgEventDuplicate eventDuplicate = null;

        // [ Properties ] ==============================================================================================        
        public double RelRange
        {
            get => numericRelRange.DoubleValue;
            set
            {
                numericRelRange.DoubleValue = value;
            }
        }

        public double RelDoppler
        {
            get => numericRelDoppler.DoubleValue;
            set
            {
                numericRelDoppler.DoubleValue = value;
            }
        }

        public double RelPower
        {
            get => numericRelPower.DoubleValue;
            set
            {
                numericRelPower.DoubleValue = value;
            }
        }

        public double EffectiveTime
        {
            get => numericEffectiveTime.DoubleValue;
            set
            {
                numericEffectiveTime.DoubleValue = value;
            }
        }

        public int TargetChannel
        {
            get => numericTargetChannel.IntValue;
            set
            {
                numericTargetChannel.IntValue = value;
            }
        }

        /// <summary>
        /// Setting Checked raises CheckedChanged only when the value actually changes, so the
        /// setter also applies the enabled state itself. Without this, setting false on an already
        /// unchecked box, as the constructor does, would leave the channel field enabled.
        /// </summary>
        public bool TargetChannelUsed
        {
            get => checkBoxTargetChannel.Checked;
            set
            {
                checkBoxTargetChannel.Checked = value;
                numericTargetChannel.Enabled = value;
                labelTargetChannel.Enabled = value;
            }
        }

        // [ Constructor ] =============================================================================================
        public GsgEventEditorDuplicate()
        {
            // Localize writes the label texts, so it has to follow InitializeComponent, which
            // creates the labels.
            this.InitializeComponent();

            this.Localize();

            // Effective time is not enabled.
            this.labelEffectiveTime.Enabled = false;
            // A disabled control still holds a value: EventToView fills this field and ViewToEvent
            // writes its value back, so the event's effective time passes through unchanged.
            this.numericEffectiveTime.Enabled = false;

            // Setup numerics
            GsgEventEditor.SetupDoubleNumericCtrl(this.numericRelRange,     0.0,  -999.999,  999.999,       1, GsgUiTranslation.EventParamRelRangeDescr());
            GsgEventEditor.SetupDoubleNumericCtrl(this.numericRelDoppler,   0.0,   -100.0,     100.0,       1, GsgUiTranslation.EventParamRelDopplerDescr());
            GsgEventEditor.SetupDoubleNumericCtrl(this.numericRelPower,     0.0,    -30.0,       6.0,       1, GsgUiTranslation.EventParamRelPowerDescr());
            // 60.0*60.0*1000.0 is 3,600,000, which is one hour in milliseconds, the unit Localize
            // puts on this label.
            GsgEventEditor.SetupDoubleNumericCtrl(this.numericEffectiveTime,0.0,    0.0,  60.0*60.0*1000.0,  1, GsgUiTranslation.EventParamEffectTimeDescr());
            GsgEventEditor.SetupIntNumericCtrl(this.numericTargetChannel,   1, 1, 64, GsgUiTranslation.EventParamTargetChannelDescr());

            // By default, do not write target channel.
            this.TargetChannelUsed = false;
        }

        // [ Localization ] ============================================================================================
        private void Localize()
        {
            // Labels
            this.labelRelRange.Text         = GsgUiTranslation.EventParamRelRangeLabel().CombineWithUnits(UnitsOfMeasure.Meters);
            this.labelRelDoppler.Text       = GsgUiTranslation.EventParamRelDopplerLabel().CombineWithUnits(UnitsOfMeasure.InverseSeconds);
            this.labelRelPower.Text         = GsgUiTranslation.EventParamRelPowerLabel().CombineWithUnits(UnitsOfMeasure.DecibelWatt);
            this.labelEffectiveTime.Text    = GsgUiTranslation.EventParamEffectTimeLabel().CombineWithUnits(UnitsOfMeasure.MilliSeconds);
            this.labelTargetChannel.Text    = GsgUiTranslation.EventParamDuplicateTargetChannelLabel();
        }

        // [ Event to view ] ===========================================================================================
        public override void EventToView(GsgEvent gsgEvent)
        {
            // Events of any other type are ignored, and the previously bound event, if any, stays
            // the one ViewToEvent will write to.
            if (gsgEvent.Type != GsgEventType.Duplicate)
            {
                return;
            }
            this.eventDuplicate = (GsgEventDuplicate)gsgEvent;

            this.RelRange               = this.eventDuplicate.RelRange.Value;
            this.RelDoppler             = this.eventDuplicate.RelDoppler.Value;
            this.RelPower               = this.eventDuplicate.RelPower.Value;
            this.EffectiveTime          = this.eventDuplicate.EffectiveTime.Value;
            // The stored channel number is copied even when the option is not set, so it is shown
            // in a disabled field. TargetChannelUsed then sets the check box and the enabled state
            // from Ok.
            this.TargetChannel          = this.eventDuplicate.OptionalTargetChannel.Value;
            this.TargetChannelUsed      = this.eventDuplicate.OptionalTargetChannel.Ok;
        }

        // [ View to event ] ===========================================================================================
        public override void ViewToEvent()
        {
            // Nothing is bound until EventToView receives a duplicate event, so there is no object
            // to write to.
            if (null == this.eventDuplicate)
            {
                return;
            }

            this.eventDuplicate.RelRange.Set(this.RelRange);
            this.eventDuplicate.RelDoppler.Set(this.RelDoppler);
            this.eventDuplicate.RelPower.Set(this.RelPower);
            this.eventDuplicate.EffectiveTime.Set(this.EffectiveTime);
            // When the box is unchecked, Clear removes the channel from the event instead of
            // writing the number still shown in the disabled field.
            if (this.TargetChannelUsed)
            {
                this.eventDuplicate.OptionalTargetChannel.Set(this.TargetChannel);
            }
            else
            {
                this.eventDuplicate.OptionalTargetChannel.Clear();
            }

            // Called last, after every field and the optional channel have been updated on the
            // event.
            this.eventDuplicate.Set();
        }

        // [ Event handlers ] ============================================================================================
        private void OnTargetChannelCheckedChanged(object sender, EventArgs e)
        {
            // Keeps the channel field and its label enabled only while the box is checked. This
            // mirrors the TargetChannelUsed setter for changes the user makes with a click.
            this.numericTargetChannel.Enabled = this.checkBoxTargetChannel.Checked;
            this.labelTargetChannel.Enabled = this.checkBoxTargetChannel.Checked;
        }
    }
}
