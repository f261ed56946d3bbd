using TortaNia.Formats.Base;
using TortaNia.Formats.Nmea;

namespace WelleVia.Editors.Trajectory.Core
{
    /// <summary>
    /// NMEA waypoint files use the ".nmea" extension. Each call returns a new reader or writer.
    /// </summary>
    public class NmeaFileType : FileTypeInfo
    {
        public override string GetBaseExtension()
        {
            return ".nmea";
        }

        public override FileType GetFileType()
        {
            return FileType.Nmea;
        }

        public override GisWptReader CreateReader()
        {
            return new GisNmeaWptReader();
        }

        public override GisWptWriter CreateWriter()
        {
            return new GisNmeaWptWriter();
        }
    }
}
