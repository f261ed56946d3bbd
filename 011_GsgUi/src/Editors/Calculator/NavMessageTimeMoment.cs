/*
 * Two immutable records of a position inside a navigation message. The first holds frame,
 * subframe, word and data bit counts for word-based messages; the second holds subframe, page,
 * I/NAV page half and F/NAV bit for Galileo. Every field is readonly and set only by the
 * constructors, which store their arguments without checks.
 */
using TalriTiaNmea.BaseTypes;
namespace GsgUi.Editors.Calculator
{
    /// <summary>
    /// Stores information about subframe/word position for all GPS-like navigation messages.
    /// </summary>
    internal class NavMessageTimeMoment
    {
        public NavMessageTimeMoment(int frame, int subframe, int dataBitInSubframe, int word, int dataBitInWord)
        {
            Frame = frame;
            Subframe = subframe;
            DataBitInSubframe = dataBitInSubframe;
            Word = word;
            DataBitInWord = dataBitInWord;
        }

        public readonly int Frame,
                            Subframe,
                            DataBitInSubframe,
                            Word,
                            DataBitInWord;
    }

    /// <summary>
    /// Stores information about subframe/page position for all Galileo navigation messages.
    /// </summary>
    internal class GalileoMessageTimeMoment
    {
        public GalileoMessageTimeMoment(int subframe, int page, bool iNavPagePartEvenNotOdd, int fNavBitInPage)
        {
            Subframe = subframe;
            Page = page;
            INavPagePartEvenNotOdd = iNavPagePartEvenNotOdd;
            FNavBitInPage = fNavBitInPage;
        }

        public readonly int Subframe,
                            Page,
                            FNavBitInPage;

        /// <summary>
        /// True means the even page part; the I/NAV display shows "Even" or "Odd" from this flag.
        /// </summary>
        public readonly bool INavPagePartEvenNotOdd;
    }
}
