namespace GsgUi.Editors.Calculator
{
    /// <summary>
    /// BeiDou D2 layout: 0.6 s subframes of 300 bits in 30-bit words, 5 subframes a frame, 120
    /// pages a superframe (the page numbers of subframe 5).
    /// </summary>
    class BdsD2MessageParams : GnssMessageParams
    {
        private BdsD2MessageParams()
            : base(600, 5, 120, 300, 30)
        {
        }

        public static BdsD2MessageParams Instance = new BdsD2MessageParams();
    }
}
