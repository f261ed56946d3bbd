/*
 * Shows GPS time counters for a reference time in seven read-only boxes: seconds of week modulo 6,
 * 30 and 16, the full Z-count, and three TOW counts. SetRefTime builds a GpsTimeCounters object
 * from the date-time and copies its properties as text. A TimeCalculationError anywhere in that
 * block sets every box to "N/A", so no box keeps a value from an earlier time.
 */
using GpstkWrapper;
using System;
using System.Windows.Forms;

namespace GsgUi.Editors.Calculator
{
    /// <summary>
    /// Implements UI part for all GPS-like time counters calculation section of Calculator form of RefTime editor
    /// </summary>
    internal class GpsTimeCountersUi
    {
        public GpsTimeCountersUi(TalriTiaAppControls.Controls.FieldTupleControl fieldTupleControl)
        {
            sowMod6 = fieldTupleControl.AddTextBox("SOW mod 6", readOnly: true);
            sowMod30 = fieldTupleControl.AddTextBox("SOW mod 30", readOnly: true);
            sowMod16 = fieldTupleControl.AddTextBox("SOW mod 16", readOnly: true);
            zCountFull = fieldTupleControl.AddTextBox("Full Z-count", readOnly: true);
            towCountFull = fieldTupleControl.AddTextBox("TOW count (19 bits)", readOnly: true);
            towCountTruncated = fieldTupleControl.AddTextBox("TOW count (17 MSBs)", readOnly: true);
            towCountInHowWord = fieldTupleControl.AddTextBox("HOW TOW count", readOnly: true);
        }

        public void SetRefTime(DateTime gpsDateTime)
        {
            try
            {
                // The counters are calculated once per call, and all seven boxes are filled from
                // that one object.
                var c = new GpsTimeCounters(gpsDateTime);
                sowMod6.Text = c.SowMod6.ToString();
                sowMod30.Text = c.SowMod30.ToString();
                sowMod16.Text = c.SowMod16.ToString();
                zCountFull.Text = c.FullZCount.ToString();
                towCountFull.Text = c.TowCount.ToString();
                towCountTruncated.Text = c.TruncTowCount.ToString();
                // This box is filled from NextTruncTowCount rather than TruncTowCount, which is
                // the source of the 17-MSB box.
                towCountInHowWord.Text = c.NextTruncTowCount.ToString();
            }
            catch (TimeCalculationError)
            {
                Utils.SetTimeNotAvailableInControls(sowMod6, sowMod30, sowMod16, zCountFull, towCountFull, towCountTruncated, towCountInHowWord);
            }
        }

        private TextBox sowMod6,
                        sowMod30,
                        sowMod16,
                        zCountFull,
                        towCountFull,
                        towCountTruncated,
                        towCountInHowWord;
    }
}
