/*
 * For a QZSS reference time, shows the Data ID and SV ID of the paged data being broadcast.
 * SetRefTime decomposes the time and finds the subframe and frame through the shared QZSS LNAV
 * parameters. For subframes 4 and 5, it looks the page up by frame number in two 30-entry tables
 * and two switch mappings. Other subframes show "N/A", and so does a failed time calculation.
 */
using TalriTiaNmea.BaseTypes;
using GpstkWrapper;
using System;
using System.Windows.Forms;

namespace GsgUi.Editors.Calculator
{
    /// <summary>
    /// Implements UI part for "QZSS messages" section of Calculator form of RefTime editor.
    /// </summary>
    internal class QzssMessagesUi
    {
        #region Public methods
        public QzssMessagesUi(TalriTiaAppControls.Controls.FieldTupleControl fieldTupleControl)
        {
            DataId = fieldTupleControl.AddTextBox("Data ID", readOnly: true);
            SvId = fieldTupleControl.AddTextBox("SV ID", readOnly: true);
        }


        public void SetRefTime(DateTime qzssDateTime)
        {
            try
            {
                var td = new TimeDecomposition(GnssType.Qzss, qzssDateTime);
                var timeMoment = QzssLnavMessageParams.Instance.GetNavMessageTimeMoment(td.Sow);
                if ((timeMoment.Subframe == 4) ||
                    (timeMoment.Subframe == 5))
                {
                    int frame = timeMoment.Frame;
                    // The frame number serves as a 1-based page number. For example, frame 7 reads
                    // entry 6 of the chosen SV ID table and passes 7 to the Data ID mapping.
                    int page_idx = frame - 1;
                    // Both start at zero, but one of the two branches below always overwrites
                    // them, because the outer test admits only subframes 4 and 5.
                    long satNumber = 0;
                    int dataId = 0;
                    if (timeMoment.Subframe == 4)
                    {
                        satNumber = subframe4_svid[page_idx];
                        dataId = GetDataIdSubframe4(frame);
                    }
                    else if (timeMoment.Subframe == 5)
                    {
                        satNumber = subframe5_svid[page_idx];
                        dataId = GetDataIdSubframe5(frame);
                    }

                    DataId.Text = dataId.ToString();
                    SvId.Text = satNumber.ToString();
                }
                else
                {
                    DataId.Text = Utils.UnrepresentableTimeStr;
                    SvId.Text = Utils.UnrepresentableTimeStr;
                }
            }
            catch (TimeCalculationError)
            {
                Utils.SetTimeNotAvailableInControls(DataId, SvId);
            }
        }

        #endregion
        #region Private fields and methods

        private readonly TextBox DataId,
                                 SvId;

        /// <summary>
        /// Returns the GPS source for pages 4, 9, 13, 14, 19, 24, 28 and 29, and for any page
        /// outside 1 to 30. Every other page from 1 to 30 returns the QZSS source.
        /// </summary>
        private static int GetDataIdSubframe4(int page)
        {
            switch (page)
            {
                case 1: case 6: case 11 : case 16: case 21: case 26: return (int)AlmanacParametersSource.QZSS;
                case 2: case 7: case 12 : case 17: case 22: case 27: return (int)AlmanacParametersSource.QZSS;
                case 3: case 5 : case 8 : case 18: case 20: case 23: return (int)AlmanacParametersSource.QZSS;
                case 4: case 9 : case 13: case 14: case 19: case 24:
                case 28:
                case 29: return (int)AlmanacParametersSource.GPS;
                case 10: case 25: return (int)AlmanacParametersSource.QZSS;
                case 15: case 30: return (int)AlmanacParametersSource.QZSS; // Unused page
                default: return (int)AlmanacParametersSource.GPS;
            }
        }

        /// <summary>
        /// Only pages 10 and 25 return the QZSS source; all other pages, whether listed or not,
        /// return the GPS source.
        /// </summary>
        private static int GetDataIdSubframe5(int page)
        {
            switch (page)
            {
                case 1: case 2: case 4:  case 6: case 7: case 8: case 9:
                case 12: case 13: case 14:
                case 16: case 17: case 18: case 19:
                case 21: case 22: case 23: case 24:
                case 26: case 27: case 28: case 29: return (int)AlmanacParametersSource.GPS;
                case 3: case 11: case 15: case 30: return (int)AlmanacParametersSource.GPS;  // Unused page
                case 5: case 20: return (int)AlmanacParametersSource.GPS;
                case 10: case 25: return (int)AlmanacParametersSource.QZSS;
                default: return (int)AlmanacParametersSource.GPS;
            }
        }

        #endregion

        #region Private data arrays from QZSSLNAVICD000316S20120812 Table 4.1-4
        /// <summary>
        /// Thirty entries, written five per row, one per page, indexed by page minus one.
        /// </summary>
        private static readonly long[] subframe4_svid = new long[]
        {
            1, 51, 56, 25, 56,
            2, 51, 56, 26, 52,
            3, 51, 27, 28, 49,
            4, 51, 56, 29, 56,
            2, 51, 56, 30, 52,
            1, 51, 31, 32, 49
        };

        /// <summary>
        /// Same layout as the subframe 4 table, read with the same page-minus-one index.
        /// </summary>
        private static readonly long[] subframe5_svid = new long[]
        {
            1, 2, 51, 4, 56,
            5, 6, 7, 8, 53,
            51, 10, 11, 12, 50,
            13, 14, 15, 16, 56,
            17, 18, 19, 20, 53,
            21, 22, 23, 24, 50
        };
        #endregion
    }
}
