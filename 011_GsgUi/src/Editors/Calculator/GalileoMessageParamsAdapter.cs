/*
 * Turns a Galileo seconds-of-week value into a position in the navigation message for I/NAV on E1,
 * I/NAV on E5b or F/NAV on E5a. Each instance wraps a GnssMessageParams that does the frame,
 * subframe and word arithmetic. GetNavMessageTimeMoment then repackages that result according to
 * the message type. Three shared instances are created in the static constructor with the
 * parameter sets used by the calculator.
 */
namespace GsgUi.Editors.Calculator
{
    class GalileoMessageParamsAdapter
    {
        public enum MessageOnCarrier
        {
            INavOnE1,
            INavOnE5b,
            FNavOnE5a
        }

        public GalileoMessageParamsAdapter(MessageOnCarrier messageOnCarrierType, int nominalPageDurationMilliseconds, int pagesInSubframe, int subframesInFrame, int bitsInNominalPage)
        {
            messageOnCarrier = messageOnCarrierType;
            // For both I/NAV types the fifth argument is half the page bits (250 becomes 125); for
            // F/NAV it is the full 250.
            messageParams = new GnssMessageParams(nominalPageDurationMilliseconds, pagesInSubframe, subframesInFrame, bitsInNominalPage, 
                messageOnCarrierType == MessageOnCarrier.FNavOnE5a ? bitsInNominalPage : bitsInNominalPage / 2);
        }

        public MessageOnCarrier MessageAndCarrierType
        {
            get
            {
                return messageOnCarrier;
            }
        }

        public GalileoMessageTimeMoment GetNavMessageTimeMoment(double sow)
        {
            const int galileoWeekLengthSeconds = 7 * 60 * 60 * 24;
            double timeMomentSow = sow;
            if (messageOnCarrier == MessageOnCarrier.INavOnE1)
            {
                // E1 looks up the moment one second earlier, wrapping within the week: sow 0 gives
                // (604800 + 0 - 1) % 604800 = 604799. E5b uses the same parameters without this
                // shift.
                timeMomentSow = (galileoWeekLengthSeconds + timeMomentSow - 1) % galileoWeekLengthSeconds;
            }

            var navMessageTimeMoment = messageParams.GetNavMessageTimeMoment(timeMomentSow);

            if (messageOnCarrier == MessageOnCarrier.INavOnE1 || messageOnCarrier == MessageOnCarrier.INavOnE5b)
            {
                // For I/NAV the odd/even flag comes from word parity: odd words give true and even
                // words false, and the last field is 0.
                return new GalileoMessageTimeMoment(
                    navMessageTimeMoment.Frame,
                    navMessageTimeMoment.Subframe,
                    navMessageTimeMoment.Word % 2 == 0 ? false : true,
                    0);
            }
            else if (messageOnCarrier == MessageOnCarrier.FNavOnE5a)
            {
                var subframeId = navMessageTimeMoment.Subframe;
                // Subframe 5 in an even-numbered frame is reported as 6, so the reported subframe
                // alternates between 5 and 6 across consecutive frames.
                if (subframeId == FnavMaxSubframeId && navMessageTimeMoment.Frame % 2 == 0)
                {
                    subframeId = FnavMaxSubframeId + 1;
                }
                // The bit position reported for F/NAV is the data bit in the subframe minus
                // FnavFrameIdBitLength, 6.
                return new GalileoMessageTimeMoment(
                    navMessageTimeMoment.Frame,
                    subframeId,
                    //In FNAV all pages are odd. No words in common sense.
                    //It's always 'odd page'.
                    true,
                    navMessageTimeMoment.DataBitInSubframe - FnavFrameIdBitLength);
            }
            else
            {
                throw new System.NotImplementedException(string.Format("MessageOnCarrier type '{0}' support is not implemented", messageOnCarrier));
            }
        }

        private readonly MessageOnCarrier messageOnCarrier;
        private readonly GnssMessageParams messageParams;

        /// <summary>
        /// Public static fields assigned once in the static constructor below; each holds one
        /// carrier's parameter set.
        /// </summary>
        public static GalileoMessageParamsAdapter InstanceE1;
        public static GalileoMessageParamsAdapter InstanceE5b;
        public static GalileoMessageParamsAdapter InstanceE5a;
        //Current implementation supports only 5th subframe in FNAV
        private const int FnavMaxSubframeId = 6 - 1;
        private const int FnavFrameIdBitLength = 6;

        static GalileoMessageParamsAdapter()
        {
            //https://ec.europa.eu/docsroom/documents/30301/attachments/1/translations/en/renditions/pdf
            InstanceE1 = new GalileoMessageParamsAdapter(MessageOnCarrier.INavOnE1, 2000, 15, 24, 250);
            // Same arguments as E1; only the carrier type differs, which removes the one-second
            // shift and keeps I/NAV repackaging.
            InstanceE5b = new GalileoMessageParamsAdapter(MessageOnCarrier.INavOnE5b, 2000, 15, 24, 250);

            // F/NAV uses 10000 ms pages, 5 pages per subframe and 12 subframes per frame.
            InstanceE5a = new GalileoMessageParamsAdapter(MessageOnCarrier.FNavOnE5a, 10000, 5, 12, 250);
        }
    }
}
