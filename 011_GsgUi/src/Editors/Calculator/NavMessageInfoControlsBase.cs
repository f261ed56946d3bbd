/*
 * Shows where a reference time falls inside a navigation message: frame, subframe and data bit
 * within the subframe, as read-only boxes. The constructor stores the GNSS type and message
 * parameters, then calls the virtual InitControls, so subclass overrides add their boxes during
 * base construction. SetRefTime turns the time into seconds of week for that GNSS and gets the
 * position from the parameters. It then hands that position to the virtual SetTimeMoment. On
 * failure, every box listed by the virtual GetTimeControls shows "N/A".
 */
using TalriTiaAppControls.Controls;
using TalriTiaNmea.BaseTypes;
using GpstkWrapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GsgUi.Editors.Calculator
{
    /// <summary>
    /// Base class for all UI controls combinations used for UI of corresponding
    /// navigation message information sections of Calculator form of RefTime editor.
    /// </summary>
    internal class NavMessageInfoControlsBase
    {
        public NavMessageInfoControlsBase(FieldTupleControl fieldTupleControl,
                                          GnssType gnssType, 
                                          GnssMessageParams msgParams)
        {
            this.gnssType = gnssType;
            this.msgParams = msgParams;
            // The override runs before any subclass constructor body, so overrides may rely only
            // on the fields set just above.
            InitControls(fieldTupleControl);
        }

        protected virtual void InitControls(FieldTupleControl fieldTupleControl)
        {
            // GLONASS labels use frame and string; every other GNSS type gets frame/page and
            // subframe.
            var useFrameTerminology = gnssType == GnssType.Glonass;
            string frameStr = (useFrameTerminology ? "Frame" : "Frame/page"),
                   subframeStr = (useFrameTerminology ? "String" : "Subframe"),
                   dataBitStr = "Data bit in " + (useFrameTerminology ? "string" : "subframe");
            Frame = fieldTupleControl.AddTextBox(frameStr, readOnly: true);
            Subframe = fieldTupleControl.AddTextBox(subframeStr, readOnly: true);
            DataBitInSubframe = fieldTupleControl.AddTextBox(dataBitStr, readOnly: true);
        }

        public virtual void SetRefTime(RefTime refTime)
        {
            var RefTimePseudoNavDateTime = refTime.Time;
            NavMessageTimeMoment timeMoment;
            try
            {
                var td = new TimeDecomposition(gnssType, RefTimePseudoNavDateTime);
                timeMoment = msgParams.GetNavMessageTimeMoment(td.Sow);
            }
            catch (TimeCalculationError)
            {
                Utils.SetTimeNotAvailableInControls(this.GetTimeControls().ToArray());
                return;
            }
            // SetTimeMoment sits outside the try block, so only the decomposition and the lookup
            // are guarded; an exception while writing the boxes is not caught here.
            SetTimeMoment(timeMoment);
        }

        #region Protected methods and fields

        protected readonly GnssType gnssType;
        protected readonly GnssMessageParams msgParams;

        protected TextBox Frame,
                          Subframe,
                          DataBitInSubframe;

        protected virtual void SetTimeMoment(NavMessageTimeMoment timeMoment)
        {
            Frame.Text = timeMoment.Frame.ToString();
            Subframe.Text = timeMoment.Subframe.ToString();
            DataBitInSubframe.Text = timeMoment.DataBitInSubframe.ToString();
        }

        #endregion
        #region Protected methods and fields

        protected virtual IEnumerable<Control> GetTimeControls()
        {
            return new List<Control>
            {
                Frame,
                Subframe ,
                DataBitInSubframe ,
            };
        }

        #endregion
    }
}
