/*
 * Base control for the event editors. Subclasses override EventToView to load an event into their
 * controls and ViewToEvent to write the controls back into that event. Both base versions do
 * nothing. The two static helpers give a NumericCtrl its range, default value, decimal places and
 * a tooltip that shows its limits.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppControls.Simple;
using WelleVia.Editors.Events;

namespace GsgUi.Editors.EventEditor
{
    public class GsgEventEditor : UserControl
    {
        #region Construction
        public GsgEventEditor()
        {
            InitializeComponent();
        }
        #endregion

        #region Public
        /// <summary>
        /// The base version ignores the event, so an editor that does not override it shows nothing
        /// from it.
        /// </summary>
        public virtual void EventToView(GsgEvent gsgEvent)
        {
        }

        /// <summary>
        /// The base version writes nothing back, so an editor that does not override it leaves any
        /// event unchanged.
        /// </summary>
        public virtual void ViewToEvent()
        {
        }

        /// <summary>
        /// The range is set before the default value, so the default is assigned against the new
        /// limits rather than the designer's. Decimal places are forced to 0 for whole numbers.
        /// FormatLimits is given the control after it is configured, so the tooltip describes the
        /// final range.
        /// </summary>
        public static void SetupIntNumericCtrl(NumericCtrl ctrl, int defaultValue, int minValue, int maxValue, string description)
        {
            ctrl.SetIntRange(minValue, maxValue);
            ctrl.IntValue = defaultValue;
            ctrl.DecimalPlaces = 0;
            GlobalToolTip.Add(ctrl, AcToolTip.FormatLimits(ctrl, description));
        }

        public static void SetupDoubleNumericCtrl(NumericCtrl ctrl, double defaultValue, double minValue, double maxValue, int precision, string description)
        {
            ctrl.SetDoubleRange(minValue, maxValue);
            // Here DecimalPlaces is set before DoubleValue, the reverse of the int helper, so the
            // default is assigned at the requested precision.
            ctrl.DecimalPlaces = precision;
            ctrl.DoubleValue = defaultValue;
            GlobalToolTip.Add(ctrl, AcToolTip.FormatLimits(ctrl, description));
        }
        
        #endregion
        
        #region Private

        // Required designer variable.
        private IContainer components = null;

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion

        #endregion Private
    }
}
