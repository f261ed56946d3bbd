// Stand-in for the maker's GsgNavMsgDotNet.DecodingError (a navigation message that can't be
// decoded), which can't be had.

using System;

namespace GsgNavMsgDotNet
{
    /// <summary>
    /// Raised when a navigation message or its format can't be decoded.
    /// </summary>
    public class DecodingError : Exception
    {
        public DecodingError(string message) : base(message) { }
    }
}
