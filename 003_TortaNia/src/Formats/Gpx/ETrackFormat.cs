/*
 * Enums for the GPX element kind and the GPX schema version.
 */
namespace TortaNia.Formats.Gpx
{
    public enum GisGpxFormat
    {
        Rte = 0,
        Trk,
        Wpt
    }

    public enum GisGpxFormatVersion
    {
        Version10 = 0,
        Version11 = 1
    }
}
