/*
 * Shows a reference time in GLONASS terms in five text boxes: year, day of year, four-year
 * interval N4, day within that interval Nt, and seconds of day. SetRefTime fills all five from a
 * RefTime. If the time decomposition throws TimeCalculationError, the five controls are marked as
 * unavailable instead.
 */
using System;
using System.Windows.Forms;

using TalriTiaNmea.BaseTypes;

using TalriTiaAppControls.Controls;

using GpstkWrapper;

namespace GsgUi.Editors.Calculator
{
    class GlonassTimeUi
    {
        public TextBox Year, Doy, N4, Nt, Sod;
        
        public Button setAsRefButton;
        private const string setAsRefTimeLabel = "Set as reference time";
        private const int secondsPerDay = 60*60*24;
        /// <summary>
        /// Four-year interval: three 365-day years plus one 366-day year.
        /// </summary>
        private const int glonass4YearPeriodDays = 1461;
        private const int glonass4YearPeriodSeconds = glonass4YearPeriodDays*secondsPerDay;

        public GlonassTimeUi(FieldTupleControl ctrl)
        {
            Year = ctrl.AddTextBox<TextBoxWithHighlight>("Year", true);
            Doy = ctrl.AddTextBox<TextBoxWithHighlight>("Day of the year", true);
            N4 = ctrl.AddTextBox<TextBoxWithHighlight>("N4", true);
            Nt = ctrl.AddTextBox<TextBoxWithHighlight>("Nt", true);
            Sod = ctrl.AddTextBox<TextBoxWithHighlight>("SOD", true);

            setAsRefButton = new Button();
            setAsRefButton.Text = setAsRefTimeLabel;
            setAsRefButton.Click += (o, e) => OnButtonClick();
        }

        private void OnButtonClick()
        {
        }

        public void SetRefTime(RefTime rf)
        {
            try
            {
                var times = new TimeDecomposition(GnssType.Glonass, rf.Time);
                Year.Text = times.Year.ToString();
                Doy.Text = times.Doy.ToString();
                // N4 and Nt are counted from 1996-01-01; the year, day-of-year and seconds-of-day
                // fields come from the decomposition instead.
                var glTime = (rf.Time - new DateTime(1996, 1, 1)); 
                // The seconds are cast to int before dividing, which holds while the elapsed time
                // fits in an int (about 68 years). Example: 2000-01-01 is 1461 days, or 126230400
                // s, after the epoch, giving n4 = 2 and nt = 1.
                var n4 = 1 + (int)glTime.TotalSeconds / glonass4YearPeriodSeconds;
                var nt = 1 + ((int)glTime.TotalSeconds % glonass4YearPeriodSeconds) / secondsPerDay;
                N4.Text = n4.ToString();
                Nt.Text = nt.ToString();
                Sod.Text = times.Sod.ToString();

            }
            catch(TimeCalculationError)
            {
                Utils.SetTimeNotAvailableInControls(new Control[] { Year, Doy, N4, Nt, Sod });
            }
        }
    }
}
