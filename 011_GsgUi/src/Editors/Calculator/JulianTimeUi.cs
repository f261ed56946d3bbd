/*
 * Converts a date and time picked in a calendar control into a Julian day and seconds of day. The
 * constructor adds two text boxes, the picker and a button to the form. Each button click
 * decomposes the picker value as GPS time and writes both results, or "N/A" in both when the
 * calculation fails.
 */
using TalriTiaAppControls.Controls;
using TalriTiaNmea.BaseTypes;
using GpstkWrapper;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace GsgUi.Editors.Calculator
{
    /// <summary>
    /// Implements UI part for Julian day - time of day calculation section of Calculator form of RefTime editor
    /// </summary>
    internal class JulianTimeUi
    {
        public JulianTimeUi(FieldTupleControl fieldTupleControl)
        {
            // Calendar
            calendar = new DateTimePicker();
            // The picker shows the current culture's short date pattern followed by its long time
            // pattern, so the time part uses the culture's full time format.
            var dateTimeFormat = DateTimeFormatInfo.CurrentInfo.ShortDatePattern + " " + DateTimeFormatInfo.CurrentInfo.LongTimePattern;
            calendar.Format = DateTimePickerFormat.Custom;
            calendar.CustomFormat = dateTimeFormat;
            //
            // Julian day
            julianDay = fieldTupleControl.AddTextBox<TextBoxWithHighlight>("Day:", readOnly: false);
            //
            // Time of day
            sod = fieldTupleControl.AddTextBox<TextBoxWithHighlight>("Seconds of day:", readOnly: false);
            //
            fieldTupleControl.AddControl("Date and time", calendar);
            //
            // "Calculate Julian day" button
            var btnConvert = new Button { Text = "Calculate Julian day", AutoSize = true };
            fieldTupleControl.AddControl(null, btnConvert);
            btnConvert.Click += (o, e) => OnButtonClick();
        }


        #region Event RefTimePropagate

        public event Action<RefTime> RefTimePropagate;

        #endregion
        #region Private methods and fields

        private void OnButtonClick()
        {
            try
            {
                // GnssType.Gps is fixed here, so the picker value is always decomposed as GPS
                // time.
                var td = new TimeDecomposition(GnssType.Gps, calendar.Value);
                // Julian day and seconds of day come from the same decomposition, so both describe
                // the one instant read from the picker at click time.
                julianDay.Text = td.JulianDay.ToString();
                sod.Text = td.Sod.ToString();
            }
            catch (TimeCalculationError)
            {
                Utils.SetTimeNotAvailableInControls(julianDay, sod);
            }
        }

        private readonly DateTimePicker calendar;
        private readonly TextBox julianDay,
                                 sod;
        public void SetRefTime(RefTime rf)
        {
        }

        #endregion
    }
}
