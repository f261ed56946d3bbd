/*
 * Extends the GPS-like word and bit display with three read-only boxes that show BeiDou D2 page
 * numbers for a reference time. The base constructor calls the InitControls override, which adds
 * these boxes after the inherited ones. Each SetTimeMoment call first fills the inherited boxes
 * and then derives the three pages from the frame number alone.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaNmea.BaseTypes;

namespace GsgUi.Editors.Calculator
{
    /// <summary>
    /// Adds to <c>GpsLikeNavMessageInfoControls</c> specific object with references to controls
    /// providing navigation message page numbers for BDS D2 RNAV message.
    /// </summary>
    internal class Beidou2D2NavMessageInfoControls : GpsLikeNavMessageInfoControls
    {
        public Beidou2D2NavMessageInfoControls(FieldTupleControl fieldTupleControl,
                                               GnssMessageParams navMessageParams)
            : base(fieldTupleControl, GnssType.Beidou, navMessageParams) {}

        protected override void InitControls(FieldTupleControl fieldTupleControl)
        {
            base.InitControls(fieldTupleControl);
            PageForSubframe1 = fieldTupleControl.AddTextBox("Subframe 1 page", readOnly: true);
            PageForSubframes2to4 = fieldTupleControl.AddTextBox("Subframes 2..4 page", readOnly: true);
            PageForSubframe5 = fieldTupleControl.AddTextBox("Subframe 5 page", readOnly: true);
        }

        protected override void SetTimeMoment(NavMessageTimeMoment timeMoment)
        {
            base.SetTimeMoment(timeMoment);
            // Frame minus one gives a zero-based count, so each modulo result plus one is a
            // 1-based page. For example, frame 13 gives 12: subframe 1 shows page 3 (12 mod 10 +
            // 1), subframes 2..4 show page 1 (12 mod 6 + 1), and subframe 5 shows page 13 taken
            // straight from Frame.
            int one_based_frame_number = timeMoment.Frame - 1;
            PageForSubframe1.Text = ((one_based_frame_number % 10) + 1).ToString();
            PageForSubframes2to4.Text = ((one_based_frame_number % 6) + 1).ToString();
            PageForSubframe5.Text = (timeMoment.Frame).ToString();
        }

        protected override IEnumerable<Control> GetTimeControls()
        {
            // Appending to the base list means a failed time calculation marks these page boxes
            // "N/A" as well.
            var baseControls = base.GetTimeControls();
            return baseControls.Concat(new List<Control>()
            {
                PageForSubframe1,
                PageForSubframes2to4,
                PageForSubframe5
            });
        }

        protected TextBox PageForSubframe1,
                          PageForSubframes2to4,
                          PageForSubframe5;
    }
}
