// Stand-in for the maker's GsgNavMsgDotNet message format, which can't be had.

namespace GsgNavMsgDotNet
{
    /// <summary>
    /// A message format named for one satellite, as read from a log record.
    /// </summary>
    public class MessageFormat
    {
        public string SatelliteId { get; private set; }
        public string Name { get; private set; }

        public MessageFormat(string satelliteId, string name)
        {
            SatelliteId = satelliteId;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
