/*
 * Shows where a reference time falls inside the Galileo I/NAV message: subframe, page, even or odd
 * page part, and the word carried by that page. SetRefTime converts the time to Galileo seconds of
 * week, gets the position from the adapter and fills four read-only boxes. When the time cannot be
 * calculated, each box shows "N/A". The word is looked up in per-carrier tables keyed by page and
 * subframe parity.
 */
using TalriTiaAppControls.Controls;
using TalriTiaNmea.BaseTypes;
using GpstkWrapper;
using System.Windows.Forms;

namespace GsgUi.Editors.Calculator
{
    /// <summary>
    /// I/NAV navigation message section of Calculator form of RefTime editor UI.
    /// </summary>
    internal class GalileoINavMessageInfoContols
    {
        public readonly TextBox Subframe ,
                                Page,
                                PagePart,
                                Word;

        public GalileoINavMessageInfoContols(FieldTupleControl fieldTupleControl, 
                                  GalileoMessageParamsAdapter navMessageParams)
        {
            msgParams = navMessageParams;
            Subframe = fieldTupleControl.AddTextBox("Subframe", readOnly: true);
            Page = fieldTupleControl.AddTextBox("Page", readOnly: true);
            PagePart = fieldTupleControl.AddTextBox("Even/Odd page part", readOnly: true);
            Word = fieldTupleControl.AddTextBox("Word", readOnly: true);
        }

        #region Public methods
        public void SetRefTime(RefTime refTime)
        {
            try
            {
                var td = new TimeDecomposition(GnssType.Galileo, refTime.Time);
                var timeMoment = msgParams.GetNavMessageTimeMoment(td.Sow);
                SetTimeMoment(timeMoment);
            }
            catch (TimeCalculationError)
            {
                Utils.SetTimeNotAvailableInControls(Subframe, Page, PagePart, Word);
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
            PagePart.Text = (timeMoment.INavPagePartEvenNotOdd ? "Even" : "Odd");
            // Word comes back null for pages outside the tables or for an unhandled carrier type,
            // and is then shown as "?".
            var word = GetWordForPage(timeMoment.Subframe, timeMoment.Page);
            Word.Text = word.HasValue ? word.ToString() : "?";
        }

        /// <summary>
        /// Maps a 1-based page to a word number for the carrier type selected in the adapter. Only
        /// INavOnE1 and INavOnE5b have tables; any other type returns null. Pages 1 to 15 are
        /// covered, and any page outside that range falls to the default and returns null.
        /// </summary>
        private int? GetWordForPage(int subframe, int page)
        {
            // Shifting to a zero-based index makes case 0 the first page. For example, page 4 in
            // subframe 3 on E1 gives index 3, and the odd subframe selects word 7.
            var pageForFirstHalfTable = page - 1;
            if (msgParams.MessageAndCarrierType == GalileoMessageParamsAdapter.MessageOnCarrier.INavOnE1)
            {
                // GSA1 E1-B I/NAV constellation signal-in-space ICD Issue 1.2 2015.pdf page 24
                switch (pageForFirstHalfTable) // It's about EVEN page of subframe, see text after table below:
                {
                    case 0: return 2;
                    case 1: return 4;
                    case 2: return 6;
                    // Pages 4 and 5 alternate their words with subframe parity: even subframes
                    // give words 9 and 10, odd ones give words 7 and 8.
                    case 3: return (subframe % 2) == 0 ? 9 : 7;
                    case 4: return (subframe % 2) == 0 ? 10 : 8;
                    case 5: case 6: case 7: case 8: case 9: return 0;
                    case 10: return 1;
                    case 11: return 3;
                    case 12: return 5;
                    case 13: case 14: return 0;
                    default:
                        return null;
                }
            }
            else
            if (msgParams.MessageAndCarrierType == GalileoMessageParamsAdapter.MessageOnCarrier.INavOnE5b)
            {
                // GalileoOSSISCSISPECIC SIS Interface Control Document Issue 2.1 2016.pdf page 31
                switch (pageForFirstHalfTable) // It's about EVEN page of subframe, see text after table below:
                {
                    // The E5b table keeps the E1 layout but swaps words 1 and 2, 3 and 4, and 5
                    // and 6 between pages 1 to 3 and pages 11 to 13.
                    case 0: return 1;
                    case 1: return 3;
                    case 2: return 5;
                    case 3: return (subframe % 2) == 0 ? 9 : 7;
                    case 4: return (subframe % 2) == 0 ? 10 : 8;
                    case 5: case 6: case 7: case 8: case 9: return 0;
                    case 10: return 2;
                    case 11: return 4;
                    case 12: return 6;
                    case 13: case 14: return 0;
                    default:
                        return null;
                }
            }
            return null;
        }
        #endregion

    }
}
