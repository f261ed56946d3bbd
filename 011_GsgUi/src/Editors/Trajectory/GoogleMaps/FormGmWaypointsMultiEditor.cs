using System;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppUtilities.Translation;
using TalriTiaAppUtilities.Units;
using WelleVia.Utils.Settings;
using GsgUi.Translation;

namespace GsgUi.Editors.Trajectory.GoogleMaps
{
    /// <summary>
    /// Sets the speed and/or the altitude of a range of waypoints at once. The range is 1-based
    /// and inclusive; a value is applied only when its box is checked.
    /// </summary>
    public class FormGmWaypointsMultiEditor : Form
    {
        private readonly NumericCtrl numericFirst;
        private readonly NumericCtrl numericLast;
        private readonly CheckBox checkBoxSpeed;
        private readonly NumericCtrl numericSpeed;
        private readonly CheckBox checkBoxAltitude;
        private readonly NumericCtrl numericAltitude;

        public int FirstPointIndex { get { return numericFirst.IntValue; } }
        public int LastPointIndex { get { return numericLast.IntValue; } }
        public bool SpeedChecked { get { return checkBoxSpeed.Checked; } }
        public double Speed { get { return numericSpeed.DoubleValue; } }
        public bool AltitudeChecked { get { return checkBoxAltitude.Checked; } }
        public double Altitude { get { return numericAltitude.DoubleValue; } }

        /// <param name="first">First point of the range shown at start (1-based).</param>
        /// <param name="last">Last point of the range shown at start.</param>
        /// <param name="count">Number of points in the route: the highest index.</param>
        /// <param name="speed">Speed shown at start.</param>
        /// <param name="altitude">Altitude shown at start.</param>
        public FormGmWaypointsMultiEditor(int first, int last, int count, double speed, double altitude)
        {
            Text = GsgUiTranslation.TitleFormGmWaypointsMultiEditor();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var fields = new FieldTupleControl { Dock = DockStyle.Fill, AutoSize = true };
            numericFirst = fields.AddNumeric(GsgUiTranslation.LabelFirstPointIndex(), first, 1, count, 0);
            numericLast = fields.AddNumeric(GsgUiTranslation.LabelLastPointIndex(), last, 1, count, 0);

            var speedDesc = AppSettings.Trajectory.ConvSpeed;
            checkBoxSpeed = new CheckBox { Text = CommonTranslation.Speed().CombineWithUnits(UnitsOfMeasure.MetersPerSecond), AutoSize = true, Checked = true };
            numericSpeed = new NumericCtrl { Anchor = AnchorStyles.Left | AnchorStyles.Right, DecimalPlaces = 2 };
            numericSpeed.SetDoubleRange(speedDesc.MinValue, speedDesc.MaxValue);
            numericSpeed.DoubleValue = Math.Max(speedDesc.MinValue, Math.Min(speedDesc.MaxValue, speed));
            fields.AddControls(checkBoxSpeed, numericSpeed);

            checkBoxAltitude = new CheckBox { Text = CommonTranslation.Altitude().CombineWithUnits(UnitsOfMeasure.Meters), AutoSize = true };
            numericAltitude = new NumericCtrl { Anchor = AnchorStyles.Left | AnchorStyles.Right, DecimalPlaces = 2 };
            numericAltitude.SetDoubleRange(-1000.0, 20200000.0);
            numericAltitude.DoubleValue = altitude;
            fields.AddControls(checkBoxAltitude, numericAltitude);

            checkBoxSpeed.CheckedChanged += (o, e) => numericSpeed.Enabled = checkBoxSpeed.Checked;
            checkBoxAltitude.CheckedChanged += (o, e) => numericAltitude.Enabled = checkBoxAltitude.Checked;
            numericAltitude.Enabled = false;

            DialogButtons.Add(this, fields, null);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // An empty range would change nothing: the dialog stays open instead.
            if (DialogResult == DialogResult.OK && FirstPointIndex > LastPointIndex)
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }
    }
}
