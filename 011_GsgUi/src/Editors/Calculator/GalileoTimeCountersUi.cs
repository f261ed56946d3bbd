/*
 * Shows three Galileo time counters for a reference time in read-only boxes labelled SOW mod 30,
 * SOW/600 and [SOW/600] mod 16. SetRefTime builds a GalileoTimeCounters object from the given
 * date-time and copies its values as text. When that calculation throws TimeCalculationError, all
 * three boxes show "N/A".
 */
using GpstkWrapper;
using System;
using System.Windows.Forms;

namespace GsgUi.Editors.Calculator
{
    /// <summary>
    /// Implements UI part for all Galileo time counters calculation section of Calculator form of RefTime editor
    /// </summary>
    internal class GalileoTimeCountersUi
    {
        public GalileoTimeCountersUi(TalriTiaAppControls.Controls.FieldTupleControl fieldTupleControl)
        {
            sowMod30 = fieldTupleControl.AddTextBox("SOW mod 30", readOnly: true);
            sowDiv600 = fieldTupleControl.AddTextBox("SOW/600", readOnly: true);
            sowDiv600Mod16 = fieldTupleControl.AddTextBox("[SOW/600] mod 16", readOnly: true);
        }

        /// <summary>
        /// The parameter is handed to GalileoTimeCounters unchanged; no conversion between time
        /// scales happens in this method.
        /// </summary>
        public void SetRefTime(DateTime gpsDateTime)
        {
            try
            {
                var c = new GalileoTimeCounters(gpsDateTime);
                sowMod30.Text = c.SowMod30.ToString();
                sowDiv600.Text = c.SowDiv600.ToString();
                sowDiv600Mod16.Text = c.SowDiv600Mod16.ToString();
            }
            catch (TimeCalculationError)
            {
                Utils.SetTimeNotAvailableInControls(sowMod30, sowDiv600, sowDiv600Mod16);
            }
        }

        private TextBox sowMod30,
                        sowDiv600,
                        sowDiv600Mod16;
    }
}
