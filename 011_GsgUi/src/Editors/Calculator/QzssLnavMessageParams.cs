/*
 * Supplies the QZSS LNAV layout numbers to the shared GnssMessageParams logic through a single
 * shared object.
 */
using GpstkWrapper;

namespace GsgUi.Editors.Calculator
{
    internal class QzssLnavMessageParams : GnssMessageParams
    {
        /// <summary>
        /// The constructor is private, so callers reach this layout through Instance, which is
        /// built once when the class is first used.
        /// </summary>
        private QzssLnavMessageParams() : base(subframeNumberInFrame: 5,
                                               wordNumberInSubframe: 30,
                                               secondsToDecompressSow: 6000,
                                               numOfSowsInLogicalFramePeriod: 300,
                                               numOfDataBitsInSubframePeriod: 30)
        { }

        #region Public fields
        public static QzssLnavMessageParams Instance = new QzssLnavMessageParams();
        #endregion
    }
}
