namespace GsgUi.Editors.Calculator
{
    /// <summary>
    /// BeiDou D1 layout: 6 s subframes of 300 bits in 30-bit words, 5 subframes a frame, 24 pages
    /// a superframe.
    /// </summary>
    class BdsD1MessageParams : GnssMessageParams
    {
        private BdsD1MessageParams()
            : base(6000, 5, 24, 300, 30)
        {
        }

        public static BdsD1MessageParams Instance = new BdsD1MessageParams();
    }
}
