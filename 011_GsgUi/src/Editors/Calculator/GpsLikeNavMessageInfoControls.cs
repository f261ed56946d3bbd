/*
 * Adds word number and bit-in-word boxes to the frame, subframe and bit display of the base class,
 * for navigation messages laid out in words. Each override calls its base version first, so the
 * boxes keep base-then-derived order in the "N/A" list. Subclasses such as the BeiDou D2 one stack
 * their own boxes after these in the same way.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaNmea.BaseTypes;

namespace GsgUi.Editors.Calculator
{
    /// <summary>
    /// Extends <c>NavMessageInfoControlsBase</c> with references to UI providing
    /// additional position information within subframe logos.
    /// </summary>
    internal class GpsLikeNavMessageInfoControls : NavMessageInfoControlsBase
    {
        public GpsLikeNavMessageInfoControls(FieldTupleControl fieldTupleControl,
                                      GnssType gnssType,
                                      GnssMessageParams navMessageParams)
            : base(fieldTupleControl, gnssType, navMessageParams) { }

        protected override void InitControls(FieldTupleControl fieldTupleControl)
        {
            base.InitControls(fieldTupleControl);
            Word = fieldTupleControl.AddTextBox("Word", readOnly: true);
            DataBitInWord = fieldTupleControl.AddTextBox("Bit in word", readOnly: true);
        }

        protected override void SetTimeMoment(NavMessageTimeMoment timeMoment)
        {
            base.SetTimeMoment(timeMoment);
            // Word and DataBitInWord are read from the same time moment as the base fields, so all
            // five boxes describe one position in the message.
            Word.Text = timeMoment.Word.ToString();
            DataBitInWord.Text = timeMoment.DataBitInWord.ToString();
        }

        protected override IEnumerable<Control> GetTimeControls()
        {
            var baseControls = base.GetTimeControls();
            return baseControls.Concat(new List<Control>()
            {
                Word,
                DataBitInWord
            });
        }

        protected TextBox Word,
                          DataBitInWord;
    }
}
