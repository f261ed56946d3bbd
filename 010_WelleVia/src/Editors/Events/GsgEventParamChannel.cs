namespace WelleVia.Editors.Events
{
    /// <summary>
    /// Definition of a composed GSG event parameter that stores a channel number.
    /// The paramter is written in the format keyword number.
    /// For example, CHANNEL 1.
    /// </summary>
    public class GsgEventParamChannel : GsgEventParam
    {
        /// <summary>
        /// Channel numbers are limited to 1..64; out-of-range values fall back to channel 1.
        /// </summary>
        public const int ChannelDefault = 1;

        public const int ChannelMin = 1;

        public const int ChannelMax = 64;

        /// <summary>
        /// Creates a copy of the channel number parameter.
        /// </summary>
        public GsgEventParamInteger Number { get { return ((GsgEventParamInteger)channelNumber.Clone()); } }

        protected override bool ParseImpl(string[] parameters, ref int index)
        {
            // Works on a local index so a failure after the keyword leaves the caller's index
            // unchanged.
            var i = index;
            if (!channelKeyword.Parse(parameters, ref i)) return (false);
            if (!channelNumber.Parse(parameters, ref i)) return (false);
            index = i;
            return (true);
        }

        protected override string ToStringImpl()
        {
            // Written as "channel N" because the keyword parameter writes lower case.
            return (channelKeyword.ToString() + ' ' + channelNumber.ToString());
        }

        protected override void ClearImpl()
        {
            channelKeyword.Clear();
            channelNumber.Clear();
        }

        protected override GsgEventParam CloneImpl()
        {
            return new GsgEventParamChannel()
            {
                channelKeyword = (GsgEventParamKeyword)channelKeyword.Clone(),
                channelNumber = (GsgEventParamInteger)channelNumber.Clone()
            };
        }

        /// <summary>
        /// An out-of-range number is replaced by ChannelDefault by the integer parameter.
        /// </summary>
        public void Set(int channelNumber)
        {
            channelKeyword.Set();
            this.channelNumber.Set(channelNumber);
            isOk = true;
        }

        private GsgEventParamKeyword channelKeyword = new GsgEventParamKeyword("CHANNEL");
        private GsgEventParamInteger channelNumber = new GsgEventParamInteger(ChannelDefault, ChannelMin, ChannelMax);
    }
}
