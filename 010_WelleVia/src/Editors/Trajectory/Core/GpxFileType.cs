using TortaNia.Formats.Base;
using TortaNia.Formats.Gpx;

namespace WelleVia.Editors.Trajectory.Core
{
    /// <summary>
    /// GPX waypoint files use the ".gpx" extension. Each call returns a new reader or writer.
    /// </summary>
    public class GpxFileType : FileTypeInfo
    {
        public override string GetBaseExtension()
        {
            return ".gpx";
        }

        public override FileType GetFileType()
        {
            return FileType.Gpx;
        }

        public override GisWptReader CreateReader()
        {
            return new GisGpxWptReader();
        }

        public override GisWptWriter CreateWriter()
        {
            return new GisGpxWptWriter();
        }
    }
}
