using System;

namespace GsgUi.Editors.Calculator
{
    /// <summary>
    /// Layout of a GPS-like navigation message, counted from the start of the week: subframes of
    /// fixed duration grouped into frames, frames grouped into a superframe (page cycle), and
    /// subframe bits grouped into words. Maps a seconds-of-week value to its position in the
    /// message; frames, subframes, words and bits are 1-based.
    /// </summary>
    class GnssMessageParams
    {
        /// <param name="secondsToDecompressSow">Duration of one subframe in milliseconds.</param>
        /// <param name="subframeNumberInFrame">Subframes in one frame.</param>
        /// <param name="wordNumberInSubframe">Frames (pages) in one superframe.</param>
        /// <param name="numOfSowsInLogicalFramePeriod">Data bits in one subframe.</param>
        /// <param name="numOfDataBitsInSubframePeriod">Data bits in one word.</param>
        public GnssMessageParams(int secondsToDecompressSow, int subframeNumberInFrame, int wordNumberInSubframe,
            int numOfSowsInLogicalFramePeriod, int numOfDataBitsInSubframePeriod)
        {
            subframeDurationMs = secondsToDecompressSow;
            subframesInFrame = subframeNumberInFrame;
            framesInSuperframe = wordNumberInSubframe;
            BitsInSubframe = numOfSowsInLogicalFramePeriod;
            bitsInWord = numOfDataBitsInSubframePeriod;
        }

        public int BitsInSubframe { get; private set; }

        /// <summary>
        /// Example for GPS LNAV: second 36.5 of the week is the 7th subframe since the week start,
        /// so frame 2, subframe 2; 500 ms into it is bit 26 of 300, word 1, bit 26 of the word.
        /// </summary>
        public NavMessageTimeMoment GetNavMessageTimeMoment(double sow)
        {
            double msOfWeek = sow * 1000.0;
            // The small epsilon keeps values like 5999.9999999 ms (float noise) out of the
            // previous subframe or bit.
            long subframeIndex = (long)Math.Floor(msOfWeek / subframeDurationMs + 1e-9);
            int subframe = (int)(subframeIndex % subframesInFrame) + 1;
            int frame = (int)(subframeIndex / subframesInFrame % framesInSuperframe) + 1;
            double msInSubframe = Math.Max(0.0, msOfWeek - subframeIndex * (double)subframeDurationMs);
            int naturalBitIndexZb = Math.Min(BitsInSubframe - 1, (int)Math.Floor(msInSubframe * BitsInSubframe / subframeDurationMs + 1e-9));
            return new NavMessageTimeMoment(frame, subframe, NaturalBitIndexZbToIcdBitIndex(naturalBitIndexZb),
                naturalBitIndexZb / bitsInWord + 1, naturalBitIndexZb % bitsInWord + 1);
        }

        /// <summary>
        /// Converts the 0-based index of a bit in transmission order into the bit number the
        /// system's ICD uses; by default the 1-based transmission order.
        /// </summary>
        protected virtual int NaturalBitIndexZbToIcdBitIndex(int naturalBitIndexZb)
        {
            return naturalBitIndexZb + 1;
        }

        private readonly int subframeDurationMs;
        private readonly int subframesInFrame;
        private readonly int framesInSuperframe;
        private readonly int bitsInWord;
    }
}
