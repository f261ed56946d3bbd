/*
 * A Windows Forms user control for editing one geographic point: latitude and longitude typed as
 * text, and altitude in metres in a numeric box. Coordinate text is filtered per key and per
 * change, then parsed into GeoCoord values on Enter or when the box loses focus. SetPosition is
 * the single path that writes coordinates back to the screen: the editable boxes in
 * degrees-minutes-seconds and three read-only boxes per axis in degrees, degrees-minutes and
 * degrees-minutes-seconds. The blockEvents flag keeps these programmatic writes from being handled
 * as user edits, so ValueChanged is raised only when the user's edits change a value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TalriTiaAppControls.Controls;

using TortaNia.BaseTypes;

using TalriTiaAppUtilities.Units;

using TortaNiaControls.Translation;

namespace TortaNiaControls.Controls
{
    public partial class GeoPointCtrl : UserControl
    {
        public delegate void GeoPointCtrlEventHandler(GeoPointCtrl sender);
        /// <summary>
        /// Raised by OnCoordChanged and numericAltitude_ValueChanged, and only when a parsed or
        /// entered value differs from the stored one; SetPosition, SetAltitude and SetGeoPoint
        /// never raise it.
        /// </summary>
        public event GeoPointCtrlEventHandler ValueChanged;

        GeoCoord latitude = new GeoCoord(0, GeoCoord.Type.Latitude);
        GeoCoord longitude = new GeoCoord(0, GeoCoord.Type.Longitude);

        double altitude;

        /// <summary>
        /// Text last written by SetPosition; OnCoordChanged skips parsing when the box still holds
        /// it and puts it back when parsing fails.
        /// </summary>
        string lastLatitudeText = string.Empty;
        string lastLongitudeText = string.Empty;

        /// <summary>
        /// While true, OnCoordChanged and numericAltitude_ValueChanged return at once, so text and
        /// values set from code are not taken as user edits.
        /// </summary>
        bool blockEvents = false;

        bool isDegMinSecVisible = true;
        bool isAltitudeVisible = true;

        public GeoPointCtrl()
        {
            InitializeComponent();

            // Limits run from -1000 to 20200000 metres with two decimals; the stored altitude is
            // still zero here.
            numericAltitude.Minimum = -1000;
            numericAltitude.Maximum = 20200000;
            numericAltitude.Value = (decimal) altitude;
            numericAltitude.DecimalPlaces = 2;

            // SetPosition(0, 0) then fills every coordinate box and records the last texts.
            Localize();

            SetPosition(0, 0);
        }

        void Localize()
        {
            // In the designer only the resource texts are shown; no tooltips or translated labels
            // are set.
            if (TalriTiaAppControls.General.IdeParams.IsDesignMode())
                return;

            TalriTiaAppControls.Simple.GlobalToolTip.Add(numericAltitude, TalriTiaAppControls.Simple.AcToolTip.FormatLimits(numericAltitude, GisControlsTranslation.AltitudeAboveEllipsoidDescr()));
            TalriTiaAppControls.Simple.GlobalToolTip.Add(labelAltitude, GisControlsTranslation.AltitudeAboveEllipsoidDescr());

            TalriTiaAppControls.Simple.GlobalToolTip.Add(latitudeTextBox, GisControlsTranslation.LatitudeDescr());
            TalriTiaAppControls.Simple.GlobalToolTip.Add(labelLatitude, GisControlsTranslation.LatitudeDescr());

            TalriTiaAppControls.Simple.GlobalToolTip.Add(longitudeTextBox, GisControlsTranslation.LongitudeDescr());
            TalriTiaAppControls.Simple.GlobalToolTip.Add(labelLongitude, GisControlsTranslation.LongitudeDescr());

            labelLatitude.Text = GisControlsTranslation.Latitude();
            labelLongitude.Text = GisControlsTranslation.Longitude();

            labelDeg.Text = GisControlsTranslation.LabelDeg();
            labelDegMin.Text = GisControlsTranslation.LabelDegMin();
            labelDegMinSec.Text = GisControlsTranslation.LabelDegMinSec();

            labelAltitude.Text = UnitsUtils.CombineWithUnits(GisControlsTranslation.AltitudeAboveEllipsoid(), UnitsOfMeasure.Meters);
        }

        public bool DegMinSecVisible
        {
            get { return isDegMinSecVisible; }
            // Goes through ShowDegMinSec, which does nothing when the value is unchanged.
            set { ShowDegMinSec(value); }
        }

        public bool AltitudeVisible
        {
            get { return isAltitudeVisible; }
            set { ShowAltitude(value); }
        }

        public void ShowDegMinSec(bool show)
        {
            if (show == isDegMinSecVisible)
                return;

            // Rows 0 to 2 of columns 2 to 4 hold the three header labels and the six read-only
            // boxes; each of these cells is filled in the designer layout.
            for (int row = 0; row < 3; row++)
                for (int col = 2; col < 5; col++)
                    tablePanel.GetControlFromPosition(col, row).Visible = show;

            // Shown, the three columns get 25 percent each; hidden, they get zero absolute width,
            // and row 0 with the headers drops to zero height.
            SizeType sizeType = show ? SizeType.Percent : SizeType.Absolute;
            float columnSize = show ? 25.0f : 0;

            tablePanel.RowStyles[0] = show ? new RowStyle(SizeType.AutoSize) : new RowStyle(SizeType.Absolute, 0);
            tablePanel.ColumnStyles[2] = new ColumnStyle(sizeType, columnSize);
            tablePanel.ColumnStyles[3] = new ColumnStyle(sizeType, columnSize);
            tablePanel.ColumnStyles[4] = new ColumnStyle(sizeType, columnSize);

            isDegMinSecVisible = show;

            tablePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tablePanel.AutoSize = true;

            // ShowAltitude lays the altitude out only when its visibility changes, so the flag is
            // flipped first to have it lay the altitude out again for the new layout.
            isAltitudeVisible = !isAltitudeVisible;
            ShowAltitude(!isAltitudeVisible);
        }

        public void ShowAltitude(bool show)
        {
            if (show == isAltitudeVisible)
                return;

            // The flow panel under the table is used only while the extra columns show; otherwise
            // the altitude controls go into cells of row 3 further down.
            altitudePanel.Visible = isDegMinSecVisible ? show : false;

            labelAltitude.Visible = show;
            numericAltitude.Visible = show;

            tablePanel.RowStyles[3] = show ? new RowStyle(SizeType.AutoSize) : new RowStyle(SizeType.Absolute, 0);

            if (show == true)
            {
                if (isDegMinSecVisible)
                {
                    // Removing them from the table first matters when they were placed in its
                    // cells by an earlier call with the extra columns hidden.
                    tablePanel.Controls.Remove(labelAltitude);
                    tablePanel.Controls.Remove(numericAltitude);

                    labelAltitude.Parent = altitudePanel;
                    numericAltitude.Parent = altitudePanel;

                    labelAltitude.Anchor = AnchorStyles.Left;
                    numericAltitude.Anchor = AnchorStyles.Left;
                }
                else // isDegMinSecVisible == false
                {
                    tablePanel.Controls.Remove(labelAltitude);
                    tablePanel.Controls.Remove(numericAltitude);

                    // With the extra columns hidden, label and box sit in columns 0 and 1 of row
                    // 3, lined up with the latitude and longitude labels and text boxes above.
                    tablePanel.Controls.Add(labelAltitude, 0, 3);
                    tablePanel.Controls.Add(numericAltitude, 1, 3);

                    labelAltitude.Anchor = AnchorStyles.Right;
                    numericAltitude.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                }
            }

            tablePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tablePanel.AutoSize = true;

            isAltitudeVisible = show;
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            // Height is built from the controls' own heights plus 5-pixel gaps. With text boxes of
            // 20, altitude box of 20 and header label of 13: 5+20+5+20+5 = 55, plus 25 for
            // altitude is 80, plus 3 is 83, plus 18 for the headers is 101.
            Size size = new Size(proposedSize.Width, 5 + latitudeTextBox.Height + 5 + longitudeTextBox.Height + 5);

            if (isAltitudeVisible)
                size.Height += numericAltitude.Height + 5;

            size.Height += 3;

            if (isDegMinSecVisible)
                size.Height += labelDegMinSec.Height + 5;

            return size;
        }

        public void SetPosition(double latitudeValue, double longitudeValue)
        {
            // Setting the text boxes here, even when called from OnCoordChanged, must not be
            // handled as an edit.
            blockEvents = true;

            latitude = latitude.ChangedValue(latitudeValue);
            longitude = longitude.ChangedValue(longitudeValue);

            GeoCoord.Format format = new GeoCoord.Format();
            format.SetOutputFormat(GeoCoord.DMS.Format.DegreesMinutesSeconds);
            format.SetHemisphere(GeoCoord.Format.Hemisphere.Sign);
            format.SetTailPrecision(2);

            // The editable boxes always get signed degrees-minutes-seconds with two decimals, so
            // any accepted input is rewritten into this one form.
            latitudeTextBox.Text = latitude.ToString(format);
            longitudeTextBox.Text = longitude.ToString(format);

            // Stored after formatting, so a later Enter or Leave without typing finds equal text
            // and skips parsing.
            lastLatitudeText = latitudeTextBox.Text;
            lastLongitudeText = longitudeTextBox.Text;

            // The same Format object is reused, so each step changes only output form and
            // precision: degrees to 6 decimals, degrees-minutes to 4, degrees-minutes-seconds to
            // 2.
            format.SetStyle(GeoCoord.Format.Style.AllFields);
            format.SetOutputFormat(GeoCoord.DMS.Format.DegreesOnly);
            format.SetTailPrecision(6);

            latitudeDeg.Text = latitude.ToString(format);
            longitudeDeg.Text = longitude.ToString(format);

            format.SetOutputFormat(GeoCoord.DMS.Format.DegreesMinutes);
            format.SetTailPrecision(4);

            latitudeDegMin.Text = latitude.ToString(format);
            longitudeDegMin.Text = longitude.ToString(format);

            format.SetOutputFormat(GeoCoord.DMS.Format.DegreesMinutesSeconds);
            format.SetTailPrecision(2);

            latitudeDegMinSec.Text = latitude.ToString(format);
            longitudeDegMinSec.Text = longitude.ToString(format);

            blockEvents = false;
        }

        public void SetAltitude(double altitudeValue)
        {
            blockEvents = true;
            numericAltitude.Value = (decimal) altitudeValue;
            // The field is set after the numeric box, whose change handler returns because
            // blockEvents is still true.
            altitude = altitudeValue;
            blockEvents = false;
        }

        public double GetLatitude()
        {
            return latitude.GetValue();
        }

        public double GetLongitude()
        {
            return longitude.GetValue();
        }

        public double GetAltitude()
        {
            return altitude;
        }

        public GisGeoPointConst GetGeoPoint()
        {
            // Built from the current stored values, which only change through the setters or
            // accepted user edits.
            return new GisGeoPointConst(latitude.GetValue(), longitude.GetValue(), altitude);
        }

        /// <summary>
        /// Both overloads go through SetPosition and SetAltitude, so neither raises ValueChanged.
        /// </summary>
        public void SetGeoPoint(GisGeoPoint point)
        {
            SetPosition(point.Latitude, point.Longitude);
            SetAltitude(point.Altitude);
        }

        public void SetGeoPoint(GisGeoPointConst point)
        {
            SetPosition(point.Latitude, point.Longitude);
            SetAltitude(point.Altitude);
        }

        private void latitudeTextBox_Leave(object sender, EventArgs e)
        {
            OnLatitudeChanged(sender);
        }

        private void latitudeTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnCoordKeyPress(latitudeTextBox, lastLatitudeText, e, ref latitude);
        }

        private void longitudeTextBox_Leave(object sender, EventArgs e)
        {
            OnLongitudeChanged(sender);
        }

        private void longitudeTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnCoordKeyPress(longitudeTextBox, lastLongitudeText, e, ref longitude);
        }

        /// <summary>
        /// Enter commits the text; backspace and other control characters pass; any other key not
        /// in the coordinate's allowed characters is swallowed by setting Handled.
        /// </summary>
        private void OnCoordKeyPress(TextBox ctrl, string lastText, KeyPressEventArgs e, ref GeoCoord coord)
        {
            if (e.KeyChar == '\r')
                OnCoordChanged(ctrl, lastText, ref coord);

            if (e.KeyChar == (int) Keys.Back)
                return; // backspace is allowed

            if (Char.IsControl(e.KeyChar))
                return; // other control characters

            if (coord.GetAllowedChars().IndexOf(e.KeyChar) < 0)
                e.Handled = true;
        }

        /// <summary>
        /// coord is a reference to the latitude or longitude field, so assigning it changes that
        /// field before SetPosition reads both values.
        /// </summary>
        private void OnCoordChanged(TextBox ctrl, string lastText, ref GeoCoord coord)
        {
            if (blockEvents)
                return;

            if (ctrl.Text == lastText)
                return;

            bool isChanged = false;

            try
            {
                // Parsed with the type of the current coordinate, so latitude text is read as a
                // latitude and longitude text as a longitude.
                GeoCoord newCoord = GeoCoord.Parse(ctrl.Text, coord.GetCoordType());

                isChanged = newCoord.Value != coord.Value;

                if (isChanged)
                    coord = newCoord;
            }
            catch (Exception)
            {
                // Any parse failure puts back the last accepted text and leaves the stored value
                // as it was.
                ctrl.Text = lastText;
            }

            // SetPosition normalises the edited text and refreshes the read-only boxes before
            // listeners are told.
            if (isChanged)
                SetPosition(latitude.GetValue(), longitude.GetValue());

            if (isChanged && ValueChanged != null)
                ValueChanged(this);
        }

        private void OnCoordTextChanged(TextBox ctrl, GeoCoord coord)
        {
            // Typing is already filtered in KeyPress; this catches text that arrives otherwise,
            // such as a paste, and reverts it to the previous text. Without an undo step the text
            // is kept as it is.
            if (ctrl.CanUndo && !GeoCoord.ValidateForAllowedChars(ctrl.Text, coord.GetCoordType()))
            {
                ctrl.Undo();
                ctrl.ClearUndo();
            }
        }

        private void OnLatitudeChanged(object sender)
        {
            OnCoordChanged(latitudeTextBox, lastLatitudeText, ref latitude);
        }

        private void OnLongitudeChanged(object sender)
        {
            OnCoordChanged(longitudeTextBox, lastLongitudeText, ref longitude);
        }

        private void numericAltitude_ValueChanged(object sender, EventArgs e)
        {
            if (blockEvents)
                return;

            // The decimal is converted to double and compared with the stored altitude, so setting
            // the same value again raises nothing.
            double newAltitude = (double) numericAltitude.Value;

            if (altitude != newAltitude)
            {
                altitude = (double) numericAltitude.Value;

                if (ValueChanged != null)
                    ValueChanged(this);
            }
        }

        private void latitudeTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Enter is handled here and also reaches KeyPress as a carriage return; the second
            // commit usually finds the text already accepted or restored and returns early.
            if (e.KeyCode == Keys.Enter)
                OnLatitudeChanged(sender);
        }

        private void longitudeTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                OnLongitudeChanged(sender);
        }

        private void latitudeTextBox_TextChanged(object sender, EventArgs e)
        {
            // TextChanged also fires for text set by SetPosition; that text is produced by
            // GeoCoord's own formatting.
            OnCoordTextChanged(latitudeTextBox, latitude);
        }

        private void longitudeTextBox_TextChanged(object sender, EventArgs e)
        {
            OnCoordTextChanged(longitudeTextBox, longitude);
        }
    }
}
