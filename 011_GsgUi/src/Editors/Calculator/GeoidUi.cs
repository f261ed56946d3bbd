/*
 * Builds an HAE/MSL altitude converter: a position picker, two numeric altitude fields, a
 * separation text box and an Update button. A context menu picks which altitude the user enters,
 * and SetInputMode makes the other one read-only. On Update, latitude and longitude come from the
 * picker and are passed with the entered altitude to PositionUtils. The handler writes the
 * converted altitude into the other field and shows the separation as hae - msl. The picker's own
 * altitude is not used.
 */
using System;
using System.Windows.Forms;

using TalriTiaAppControls.Controls;
using TortaNiaControls.Controls;
using GeoSimDotNet;

namespace GsgUi.Editors.Calculator
{
    /// <summary>
    /// Simple converter HAE to MSL and back
    /// </summary>
    class GeoidUi
    {
        public GeoidUi(FieldTupleControl ctrl)
        {
            var menu = new ContextMenuStrip();
            var menuLogic = new EditModeMenuLogic<InputMode>(menu);
            menuLogic.AddEditMode(InputMode.HaeAltitude, "Input height above ellipsoid (HAE)");
            menuLogic.AddEditMode(InputMode.MslAltitude, "Input height above mean sea level (MSL)");
            ctrl.AddTitle("Geoidal separation", menu);
            menuLogic.EditModeChanged += SetInputMode;

            geoPointCtrl = new GeoPointTinyCtrl();
            ctrl.AddControl("Coordinates", geoPointCtrl, null);
            geoPointCtrl.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            haeAltitudeCtrl = ctrl.AddNumeric("Height above ellipsoid", 0.0, -20000, 20000, 3);
            mslAltitudeCtrl = ctrl.AddNumeric("Height above geoid", 0.0, -20000, 20000, 3);
            geoidalSeparationCtrl = ctrl.AddTextBox("Geoidal separation", true);

            propagateButton = new Button();
            propagateButton.Text = "Update";
            ctrl.AddControls(null, propagateButton, null);
            propagateButton.Click += OnPropagateButtonClick;

            // Needed because the menu logic starts on HaeAltitude, the enum's zero value, and
            // raises no event until the mode changes. Without this call the MSL field would stay
            // writable at startup.
            SetInputMode(InputMode.HaeAltitude);
        }

        void SetInputMode(InputMode inputMode)
        {
            this.inputMode = inputMode;
            haeAltitudeCtrl.ReadOnly = (inputMode != InputMode.HaeAltitude);
            mslAltitudeCtrl.ReadOnly = (inputMode != InputMode.MslAltitude);
        }

        private void OnPropagateButtonClick(object o, EventArgs e)
        {
            var pos = geoPointCtrl.GetPosition();
            var lat = pos.Latitude;
            // Only latitude and longitude feed the conversion; the altitude comes from whichever
            // numeric field is the input.
            var lon = geoPointCtrl.GetPosition().Longitude;
            if (inputMode == InputMode.HaeAltitude)
            {
                try
                {
                    var hae = haeAltitudeCtrl.DoubleValue;
                    var msl = PositionUtils.GetMslAltitudeFromWgs(lat, lon, hae);
                    mslAltitudeCtrl.DoubleValue = msl;
                    // The separation is positive when the ellipsoid height exceeds the geoid
                    // height, for example HAE 100 and MSL 80 give 20.
                    geoidalSeparationCtrl.Text = (hae - msl).ToString();
                }
                catch (AltitudeConvertionError)
                {
                    throw;
                }
            }
            else if (inputMode == InputMode.MslAltitude)
            {
                try
                {
                    var msl = mslAltitudeCtrl.DoubleValue;
                    var hae = PositionUtils.GetWgsAltitudeFromMsl(lat, lon, msl);
                    haeAltitudeCtrl.DoubleValue = hae;
                    // Uses the same hae - msl convention as the HAE branch, so the sign does not
                    // depend on the input mode.
                    geoidalSeparationCtrl.Text = (hae - msl).ToString();
                }
                catch (AltitudeConvertionError)
                {
                    throw;
                }
            }
        }

        private enum InputMode
        {
            HaeAltitude, MslAltitude
        }

        readonly GeoPointTinyCtrl geoPointCtrl;
        readonly Button propagateButton;
        InputMode inputMode;
        readonly NumericCtrl haeAltitudeCtrl, mslAltitudeCtrl;
        readonly TextBox geoidalSeparationCtrl;
    }
}
