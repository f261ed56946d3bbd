// Stand-in for the maker's GsgNavMsgDotNet.NavMessageDecoder, which can't be had. It knows no
// message layouts, so every request it can't answer reports a DecodingError, which callers show
// as a decoding error.

namespace GsgNavMsgDotNet
{
    public static class NavMessageDecoder
    {
        /// <summary>
        /// No default formats are known without the decoder's tables.
        /// </summary>
        public static string GetDefaultMessageFormatString(string satelliteId)
        {
            throw new DecodingError(string.Format("No default message format is known for satellite '{0}' (navigation message decoder not available)", satelliteId));
        }

        public static MessageFormat GetMessageFormatFromString(string satelliteId, string format)
        {
            if (string.IsNullOrWhiteSpace(format))
                throw new DecodingError(string.Format("Empty message format for satellite '{0}'", satelliteId));
            return new MessageFormat(satelliteId, format.Trim());
        }

        public static string Decode(MessageFormat format, int subframe, int page, string message)
        {
            throw new DecodingError(string.Format("Message format '{0}' (subframe {1}, page {2}) can't be decoded: navigation message decoder not available", format, subframe, page));
        }
    }
}
