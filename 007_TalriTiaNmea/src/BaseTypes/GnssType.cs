namespace TalriTiaNmea.BaseTypes
{
    /// <summary>
    /// Satellite navigation systems known to the NMEA layer.
    /// </summary>
    public enum GnssType
    {
        Gps,
        Glonass,
        Galileo,
        Beidou,
        Sbas,
        Qzss,
        Irnss,
        Unknown
    }
}
