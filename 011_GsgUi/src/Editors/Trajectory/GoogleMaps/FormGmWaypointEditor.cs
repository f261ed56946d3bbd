using System;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppUtilities.Translation;
using TalriTiaAppUtilities.Units;
using TortaNia.BaseTypes;
using TortaNiaControls.Translation;
using WelleVia.Editors.Trajectory.GoogleMaps;
using WelleVia.Utils.Settings;
using GsgUi.Translation;

namespace GsgUi.Editors.Trajectory.GoogleMaps
{
    /// <summary>
    /// Edits one waypoint: its 1-based position in the route (chosen only for a new point),
    /// coordinates, altitude and speed. Point holds the values shown when the dialog opens and,
    /// after OK, the values entered.
    /// </summary>
    public class FormGmWaypointEditor : Form
    {
        /// <summary>
        /// Values of the edited waypoint.
        /// </summary>
        public class WaypointValues
        {
            public GisGeoPointConst GeoCoord;
            public double Velocity;
        }

        private static readonly ValueDescription LatitudeDesc = new ValueDescription(UnitsOfMeasure.Degrees, 0.0, -90.0, 90.0, 6);
        private static readonly ValueDescription LongitudeDesc = new ValueDescription(UnitsOfMeasure.Degrees, 0.0, -180.0, 180.0, 6);
        private static readonly ValueDescription AltitudeDesc = new ValueDescription(UnitsOfMeasure.Meters, 0.0, -1000.0, 20200000.0, 2);

        private readonly NumericCtrl numericIndex;
        private readonly NumericCtrl numericLatitude;
        private readonly NumericCtrl numericLongitude;
        private readonly NumericCtrl numericAltitude;
        private readonly NumericCtrl numericSpeed;

        public WaypointValues Point { get; private set; }

        /// <summary>
        /// 1-based position of the point in the route.
        /// </summary>
        public int Index
        {
            get { return numericIndex.IntValue; }
        }

        /// <param name="index">1-based position shown at start.</param>
        /// <param name="maxIndex">Highest position a new point may take.</param>
        /// <param name="isNew">A new point may be placed anywhere up to maxIndex; an existing one
        /// keeps its position.</param>
        public FormGmWaypointEditor(int index, int maxIndex, bool isNew, GisGeoPointConst geoCoord = default(GisGeoPointConst), double speed = GmWaypoint.DefaultSpeed)
        {
            Point = new WaypointValues { GeoCoord = geoCoord, Velocity = speed };

            Text = GsgUiTranslation.TitleEdWaypoints();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var fields = new FieldTupleControl { Dock = DockStyle.Fill, AutoSize = true };
            numericIndex = fields.AddNumeric(GsgUiTranslation.Index(), index, 1, Math.Max(index, maxIndex), 0);
            numericIndex.Enabled = isNew;
            numericLatitude = fields.AddNumeric(GisControlsTranslation.Latitude(), LatitudeDesc, true);
            numericLongitude = fields.AddNumeric(GisControlsTranslation.Longitude(), LongitudeDesc, true);
            numericAltitude = fields.AddNumeric(CommonTranslation.Altitude(), AltitudeDesc, true);
            numericSpeed = fields.AddNumeric(CommonTranslation.Speed(), new ValueDescription(UnitsOfMeasure.MetersPerSecond,
                GmWaypoint.DefaultSpeed, AppSettings.Trajectory.ConvSpeed.MinValue, AppSettings.Trajectory.ConvSpeed.MaxValue, 2), true);

            DialogButtons.Add(this, fields, OnOk);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Point may have been changed by the caller after construction.
            numericLatitude.DoubleValue = Point.GeoCoord.Latitude;
            numericLongitude.DoubleValue = Point.GeoCoord.Longitude;
            numericAltitude.DoubleValue = Point.GeoCoord.Altitude;
            numericSpeed.DoubleValue = Point.Velocity;
            base.OnLoad(e);
        }

        private void OnOk()
        {
            Point.GeoCoord = new GisGeoPointConst(numericLatitude.DoubleValue, numericLongitude.DoubleValue, numericAltitude.DoubleValue);
            Point.Velocity = numericSpeed.DoubleValue;
        }
    }
}
