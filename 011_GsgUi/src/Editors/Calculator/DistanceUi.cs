/*
 * Builds a two-point distance calculator inside a FieldTupleControl: two position pickers, an
 * Update button and two result text boxes. Nothing is computed until the button is clicked. The
 * click handler then reads both positions and fills one box with the direct distance and the other
 * with a haversine distance.
 */
using System;
using System.Windows.Forms;

using TalriTiaAppControls.Controls;
using TortaNiaControls.Controls;

using TortaNia.Services.GisMath;
using TortaNia.Services.Converters;

namespace GsgUi.Editors.Calculator
{
    class DistanceUi
    {
        public DistanceUi(FieldTupleControl ctrl)
        {
            geoPointCtrl0 = new GeoPointTinyCtrl();
            ctrl.AddControl("Point 1", geoPointCtrl0, null);
            geoPointCtrl0.Anchor = AnchorStyles.Left | AnchorStyles.Right;

            geoPointCtrl1 = new GeoPointTinyCtrl();
            ctrl.AddControl("Point 2", geoPointCtrl1, null);
            geoPointCtrl1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            
            propagateButton = new Button();
            propagateButton.Text = "Update";
            ctrl.AddControls(null, propagateButton, null);

            directDistanceTextBox = ctrl.AddTextBox("Direct distance", true);
            orthoDistanceTextBox = ctrl.AddTextBox("Ortho distance (without altitude)", true);

            propagateButton.Click += OnPropagateButtonClick;
        }

        private void OnPropagateButtonClick(object o, EventArgs e)
        {
            var pos0 = geoPointCtrl0.GetPosition();
            var pos1 = geoPointCtrl1.GetPosition();
            directDistanceTextBox.Text = GisDistance.GetDirectDistance(pos0, pos1).ToString();
            // The haversine call gets only latitude and longitude, converted from degrees to
            // radians, so neither point's altitude affects this result. The direct distance above
            // receives the full positions.
            orthoDistanceTextBox.Text = GisDistance.GetHaversineM(GisUnits.DegToRad(pos0.Latitude), GisUnits.DegToRad(pos0.Longitude), GisUnits.DegToRad(pos1.Latitude), GisUnits.DegToRad(pos1.Longitude)).ToString();
        }

        readonly GeoPointTinyCtrl geoPointCtrl0, geoPointCtrl1;
        readonly TextBox directDistanceTextBox, orthoDistanceTextBox;
        readonly Button propagateButton;
    }
}
