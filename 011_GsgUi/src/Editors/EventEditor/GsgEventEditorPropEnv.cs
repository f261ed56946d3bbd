/*
 * Edits a propagation-environment event: a combo picks one of four environment models, and three
 * numeric controls hold the sky elevation limit, the obstruction elevation limit and the NLOS
 * probability. EventToView loads an event into the controls. Each change handler pushes the view
 * back through ViewToEvent, which writes into the held event and raises Changed. The two elevation
 * controls bound each other so the obstruction limit stays at or below the sky limit. Two flags
 * mute the handlers while the code itself sets controls.
 */
using System;
using System.Windows.Forms;
using WelleVia.Editors.Events;
using GsgUi.Translation;
using TalriTiaAppUtilities.Units;

namespace GsgUi.Editors.EventEditor
{
    public partial class GsgEventEditorPropEnv : GsgEventEditor
    {
        public EventHandler Changed;

        /// <summary>
        /// Starts as a default event so the constructor has something to show and ViewToEvent has a
        /// target; EventToView replaces it with the caller's object, which later edits write into.
        /// </summary>
        private GsgEventPropEnv eventPropEnv = new GsgEventPropEnv();

        /// <summary>
        /// Set while the combo is filled or selected in code, so OnChangedEnvironmentType ignores
        /// those selections.
        /// </summary>
        private bool isComboSignalTypeEventsLocked = false;
        /// <summary>
        /// Set while numeric values are written in code; the numeric handlers then return early and
        /// FireChangedEvent raises nothing.
        /// </summary>
        private bool isChangedEventLocked = false;

        public GsgEventEditorPropEnv() : base()
        {
            this.InitializeComponent();
            this.Localize();

            // Any ValueChanged raised during setup is ignored, so setup does not write into the
            // default event.
            this.isChangedEventLocked = true;

            GsgEventEditor.SetupDoubleNumericCtrl(this.numericNlosProbability,
                GsgEventPropEnv.GetDefaultNlosProbabilityForEnvironmentType(this.eventPropEnv.EnvironmentType), 
                0, 1, 2, GsgUiTranslation.EventParamNlosProbabilityDescr());
            this.numericNlosProbability.Increment = new decimal(0.1);
            GsgEventEditor.SetupDoubleNumericCtrl(this.numericElevationSkyLimit,
                GsgEventPropEnv.GetDefaultSkyLimitForEnvironmentType(this.eventPropEnv.EnvironmentType), 
                0, 90, 2, GsgUiTranslation.EventParamElevationSkyLimitDescr());
            GsgEventEditor.SetupDoubleNumericCtrl(this.numericElevationObstructionLimit,
                GsgEventPropEnv.GetDefaultObstructionLimitForEnvironmentType(this.eventPropEnv.EnvironmentType),
                0, 90, 2, GsgUiTranslation.EventParamElevationObstructionLimitDescr());

            this.isChangedEventLocked = false;

            this.EventToView(eventPropEnv);
        }

        private void Localize()
        {
            labelEnvironmentModel.Text = GsgUiTranslation.EventParamEnvironmentLabel();

            // Setting SelectedIndex raises SelectedIndexChanged; the lock stops
            // OnChangedEnvironmentType from running before the numeric controls are set up.
            this.isComboSignalTypeEventsLocked = true;
            // Item order must match the values of GsgEventPropEnv.Environment, because the
            // selection converts to and from that enum by index.
            comboEnvironmentType.Items.Add(GsgUiTranslation.EventParamEnvironmentModelUrban());
            comboEnvironmentType.Items.Add(GsgUiTranslation.EventParamEnvironmentModelSuburban());
            comboEnvironmentType.Items.Add(GsgUiTranslation.EventParamEnvironmentModelRural());
            comboEnvironmentType.Items.Add(GsgUiTranslation.EventParamEnvironmentModelOpen());
            comboEnvironmentType.SelectedIndex = 0;

            labelElevationSkyLimit.Text = TalriTiaAppUtilities.Units.UnitsUtils.CombineWithUnits(GsgUiTranslation.EventParamElevationSkyLimitLabel(), UnitsOfMeasure.Degrees);
            labelElevationObstructionLimit.Text = TalriTiaAppUtilities.Units.UnitsUtils.CombineWithUnits(GsgUiTranslation.EventParamElevationObstructionLimitLabel(), UnitsOfMeasure.Degrees);
            labelNlosProbability.Text = GsgUiTranslation.EventParamNlosProbabilityLabel();

            this.isComboSignalTypeEventsLocked = false;
        }

        public override void EventToView(GsgEvent gsgEvent)
        {
            // Events of other types are ignored, and the editor keeps showing its previous event.
            if (gsgEvent.Type != GsgEventType.PropEnv)
                return;

            this.isComboSignalTypeEventsLocked = true;
            this.isChangedEventLocked = true;

            this.eventPropEnv = (GsgEventPropEnv)gsgEvent;

            this.comboEnvironmentType.SelectedIndex = (int)this.eventPropEnv.EnvironmentType;
            // The cross bounds are set before the values: the sky limit may not go below the
            // loaded obstruction limit, and the obstruction limit may not go above the loaded sky
            // limit.
            this.numericElevationSkyLimit.DoubleMinimum = this.eventPropEnv.ElevationObstructionLimit.Value;
            this.numericElevationObstructionLimit.DoubleMaximum = this.eventPropEnv.ElevationSkyLimit.Value;

            this.NlosProbability = this.eventPropEnv.NlosProbability.Value;
            this.ElevationSkyLimit = this.eventPropEnv.ElevationSkyLimit.Value;
            this.ElevationObstructionLimit = this.eventPropEnv.ElevationObstructionLimit.Value;

            this.isComboSignalTypeEventsLocked = false;
            this.isChangedEventLocked = false;
        }

        public override void ViewToEvent()
        {
            if (this.eventPropEnv == null)
                return;

            // Whatever the controls hold replaces every field of the held event, and the
            // environment type comes from the combo index.
            this.eventPropEnv.Set(this.GetSelectedEnvironmentType(), this.numericElevationSkyLimit.DoubleValue,
                this.numericElevationObstructionLimit.DoubleValue, this.numericNlosProbability.DoubleValue);

            this.FireChangedEvent();
        }

        private void FireChangedEvent()
        {
            // Nothing is raised without a subscriber or while a code-driven update holds the lock.
            if (Changed != null && isChangedEventLocked == false)
                Changed(this, new EventArgs());
        }

        public String ParametersString
        {
            // Read from the held event, not from the controls.
            get { return eventPropEnv.GetParametersString(); }
        }

        /// <summary>
        /// These properties touch only the controls; the held event changes only when ViewToEvent
        /// runs.
        /// </summary>
        public double NlosProbability
        {
            get { return this.numericNlosProbability.DoubleValue; }
            set { this.numericNlosProbability.DoubleValue = value; }
        }

        public double ElevationSkyLimit
        {
            get { return this.numericElevationSkyLimit.DoubleValue; }
            set { this.numericElevationSkyLimit.DoubleValue = value; }
        }

        public double ElevationObstructionLimit
        {
            get { return this.numericElevationObstructionLimit.DoubleValue; }
            set { this.numericElevationObstructionLimit.DoubleValue = value; }
        }

        public GsgEventPropEnv.Environment GetSelectedEnvironmentType()
        {
            return (GsgEventPropEnv.Environment)this.comboEnvironmentType.SelectedIndex;
        }

        private void OnChangedEnvironmentType(object sender, EventArgs e)
        {
            if (this.isComboSignalTypeEventsLocked)
                return;

            // The lock keeps the numeric handlers from pushing a half-updated set of defaults into
            // the event.
            this.isChangedEventLocked = true;
            double elevationSkyLimitValue = GsgEventPropEnv.GetDefaultSkyLimitForEnvironmentType(this.GetSelectedEnvironmentType());
            double elevationObstructionLimitValue = GsgEventPropEnv.GetDefaultObstructionLimitForEnvironmentType(this.GetSelectedEnvironmentType());
            // Bounds move before values so the new default pair fits, whatever the previous type's
            // limits were.
            this.numericElevationSkyLimit.DoubleMinimum = elevationObstructionLimitValue;
            this.numericElevationObstructionLimit.DoubleMaximum = elevationSkyLimitValue;
            this.ElevationSkyLimit = elevationSkyLimitValue;
            this.ElevationObstructionLimit = elevationObstructionLimitValue;
            this.NlosProbability = GsgEventPropEnv.GetDefaultNlosProbabilityForEnvironmentType(this.GetSelectedEnvironmentType());
            this.isChangedEventLocked = false;

            // Stores the new type and its defaults and raises Changed; EventToView then reloads
            // from the stored event, which resets the cross bounds.
            this.ViewToEvent();
            this.EventToView(this.eventPropEnv);
        }

        private void OnChangedElevationSkyLimit(object sender, EventArgs e)
        {
            if (isChangedEventLocked)
                return;

            // The obstruction limit is kept at or below the sky limit. With obstruction at 30 and
            // sky lowered to 20, obstruction is pulled down to 20 and its maximum becomes 20.
            double skyLimit = this.numericElevationSkyLimit.DoubleValue;

            if (this.numericElevationObstructionLimit.DoubleValue > skyLimit)
            {
                this.numericElevationObstructionLimit.DoubleValue = skyLimit;
            }

            this.numericElevationObstructionLimit.DoubleMaximum = skyLimit;

            this.ViewToEvent();
            this.FireChangedEvent();
        }

        private void OnChangedElevationObstructionLimit(object sender, EventArgs e)
        {
            if (isChangedEventLocked)
                return;

            // This mirrors the sky handler. With sky at 10 and obstruction raised to 15, sky is
            // pushed up to 15 and its minimum becomes 15.
            double obstructionLimit = this.numericElevationObstructionLimit.DoubleValue;

            if (this.numericElevationSkyLimit.DoubleValue < obstructionLimit)
            {
                this.numericElevationSkyLimit.DoubleValue = obstructionLimit;
            }

            this.numericElevationSkyLimit.DoubleMinimum = obstructionLimit;

            this.ViewToEvent();
            this.FireChangedEvent();
        }

        private void OnChangedNlosProbability(object sender, EventArgs e)
        {
            if (isChangedEventLocked)
                return;

            // NLOS probability has no cross bound, so the value is stored as it stands.
            this.ViewToEvent();
            this.FireChangedEvent();
        }
    }
}
