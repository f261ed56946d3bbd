using TortaNia.BaseTypes;

namespace WelleVia.Remote.ECall
{
    /// <summary>
    /// Ack status for expected position command
    /// </summary>
    internal class PositionUpdateAck : IECallCommandAck
    {
        /// <summary>
        /// Tells whether a position report came from the receiver or was calculated by GSG.
        /// </summary>
        public enum PositionSource
        {
            /// <summary>
            /// Position has been received from receiver
            /// </summary>
            Receiver,

            /// <summary>
            /// Position has been calculated by GSG
            /// </summary>
            Gsg
        }

        public readonly PositionSource Source;

        public readonly GisNmeaPoint Point;

        public PositionUpdateAck(PositionSource positionSource, GisNmeaPoint point)
        {
            Source = positionSource;
            Point = point;
        }
    }
}
