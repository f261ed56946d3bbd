using GpstkWrapper;
using System;
using System.Windows.Forms;
using TalriTiaNmea.BaseTypes;

namespace GsgUi.Editors.Calculator
{
    /// <summary>
    /// Implements UI part for Beidou time counters calculation section of Calculator form of RefTime editor
    /// </summary>
    internal class BeidouTimeCountersUi
    {
        /// <summary>
        /// Adds five read-only rows to the tuple control, in display order; SetRefTime fills the
        /// same boxes.
        /// </summary>
        public BeidouTimeCountersUi(TalriTiaAppControls.Controls.FieldTupleControl fieldTupleControl)
        {
            sowMod6 = fieldTupleControl.AddTextBox("SOW mod 6", readOnly: true);
            sowMod30 = fieldTupleControl.AddTextBox("SOW mod 30", readOnly: true);
            sowMod3 = fieldTupleControl.AddTextBox("SOW mod 3", readOnly: true);
            d1Sow = fieldTupleControl.AddTextBox("D1 subframe SOW", readOnly: true);
            d2Sow = fieldTupleControl.AddTextBox("D2 frame SOW", readOnly: true);
        }

        /// <summary>
        /// The time is taken as BeiDou time. D1 sends the SOW of the start of each 6 s subframe,
        /// D2 the SOW of the start of each 3 s frame; e.g. second 100.5 gives 96 and 99.
        /// </summary>
        public void SetRefTime(DateTime bdsDateTime)
        {
            try
            {
                var sow = new TimeDecomposition(GnssType.Beidou, bdsDateTime).Sow;
                sowMod6.Text = (sow % 6.0).ToString();
                sowMod30.Text = (sow % 30.0).ToString();
                sowMod3.Text = (sow % 3.0).ToString();
                d1Sow.Text = (Math.Floor(sow / 6.0) * 6).ToString();
                d2Sow.Text = (Math.Floor(sow / 3.0) * 3).ToString();
            }
            catch (TimeCalculationError)
            {
                // On failure every box shows "N/A" together.
                Utils.SetTimeNotAvailableInControls(sowMod6, sowMod30, sowMod3, d1Sow, d2Sow);
            }
        }

        private TextBox sowMod6,
                        sowMod30,
                        sowMod3,
                        d1Sow,
                        d2Sow;
    }
}
