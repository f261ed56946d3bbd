/*
 * Shows where a reference time falls inside the Galileo F/NAV message: subframe, page and bit
 * within the page. SetRefTime converts the time to Galileo seconds of week, asks the message
 * parameters adapter for the matching position, and writes it into three read-only boxes. If the
 * time cannot be calculated, each box shows "N/A" instead.
 */
using TalriTiaAppControls.Controls;
using TalriTiaNmea.BaseTypes;
using GpstkWrapper;
using System.Windows.Forms;

namespace GsgUi.Editors.Calculator
{
    /// <summary>
    /// F/NAV navigation message sections of Calculator form of RefTime editor UI.
    /// </summary>
    internal class GalileoFNavMessageInfoContols
    {
        public readonly TextBox Subframe,
                                Page,
                                BitInPage;

        public GalileoFNavMessageInfoContols(FieldTupleControl fieldTupleControl,
                                  GalileoMessageParamsAdapter navMessageParams)
        {
            msgParams = navMessageParams;
            Subframe = fieldTupleControl.AddTextBox("Subframe", readOnly: true);
            Page = fieldTupleControl.AddTextBox("Page", readOnly: true);
            BitInPage = fieldTupleControl.AddTextBox("Bit in page", readOnly: true);
        }

        #region Public methods
        public void SetRefTime(RefTime refTime)
        {
            try
            {
                // Only TimeCalculationError is caught, whether it comes from the decomposition,
                // the adapter lookup or the display step; any other exception reaches the caller.
                var td = new TimeDecomposition(GnssType.Galileo, refTime.Time);
                var timeMoment = msgParams.GetNavMessageTimeMoment(td.Sow);
                SetTimeMoment(timeMoment);
            }
            catch (TimeCalculationError)
            {
                Utils.SetTimeNotAvailableInControls(Subframe, Page, BitInPage);
            }
        }
        #endregion

        #region Private fields
        private readonly GalileoMessageParamsAdapter msgParams;
        #endregion

        #region Protected methods
        protected virtual void SetTimeMoment(GalileoMessageTimeMoment timeMoment)
        {
            Subframe.Text = timeMoment.Subframe.ToString();
            Page.Text = timeMoment.Page.ToString();
            // A bit position of zero or below is shown as the sync pattern rather than as a data
            // bit number.
            if (timeMoment.FNavBitInPage > 0)
            {
                BitInPage.Text = timeMoment.FNavBitInPage.ToString();
            }
            else
            {
                BitInPage.Text = "sync pattern";
            }
        }
        #endregion
    }
}
