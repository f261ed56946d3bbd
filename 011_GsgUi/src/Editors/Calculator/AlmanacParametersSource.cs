namespace GsgUi.Editors.Calculator
{
    /// <summary>
    /// Data ID of QZSS LNAV subframes 4 and 5: which constellation the page's almanac and health
    /// parameters belong to (the 2-bit values of IS-QZSS).
    /// </summary>
    internal enum AlmanacParametersSource
    {
        GPS = 1,
        QZSS = 3
    }
}
