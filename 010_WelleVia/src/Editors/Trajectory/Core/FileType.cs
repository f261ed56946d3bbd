/*
 * Trajectory file formats, with Unknown as the zero default.
 */
namespace WelleVia.Editors.Trajectory.Core
{
    public enum FileType
    {
        Unknown = 0,
        Nmea, 
        Kml,
        Csv,
        Gpx,
    }
}
