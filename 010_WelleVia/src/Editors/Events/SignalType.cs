/*
 * Lists satellite signals grouped by system and band (GPS, SBAS, GLONASS, Galileo, BeiDou, QZSS,
 * IRNSS), with Unknown as zero and the rest numbered upward.
 */
namespace WelleVia.Editors.Events
{
    public enum SignalType
    {
        Unknown = 0,
        GpsL1CA,
        GpsL1P,
        GpsL1CAP,
        GpsL1C,
        GpsL2P,
        GpsL2C,
        GpsL5,
        SbasL1,
        SbasL5,
        GlonassL1,
        GlonassL2,
        GalileoE1,
        GalileoE5a,
        GalileoE5b,
        BeidouB1,
        BeidouB2,
        BeidouB1C,
        BeidouB2a,
        BeidouB3,
        QzssL1CA,
        QzssL1SAIF,
        QzssL2C,
        QzssL5,
        IrnssL5,
    }
}
