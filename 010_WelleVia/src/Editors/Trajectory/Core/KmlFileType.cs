using TortaNia.Formats.Base;
using TortaNia.Formats.Kml;

namespace WelleVia.Editors.Trajectory.Core
{
    /// <summary>
    /// KML waypoint files use the ".kml" extension, or ".kmz" for a zipped one. Each call returns a
    /// new reader or writer.
    /// </summary>
    public class KmlFileType : FileTypeInfo
    {
        public override string GetBaseExtension()
        {
            return ".kml";
        }

        public override FileType GetFileType()
        {
            return FileType.Kml;
        }

        public override GisWptReader CreateReader()
        {
            return new GisKmlWptReader();
        }

        public override GisWptWriter CreateWriter()
        {
            return new GisKmlWptWriter();
        }

        /// <summary>
        /// The KML reader and writer also handle the zipped form.
        /// </summary>
        public override string[] GetExtentionList()
        {
            return new[] { GetBaseExtension(), ".kmz" };
        }
    }
}
