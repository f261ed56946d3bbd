namespace TalriTiaNmea.Constants
{
    /// <summary>
    /// NMEA sentence types the parser knows; NmeaMsgIdExtensions gives their three-letter codes.
    /// </summary>
    public enum NmeaMsgId
    {
        Unknown,
        Gga,
        Rmc,
        Gsv,
        Vtg,
        Gsa
    }
}
