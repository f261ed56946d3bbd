/*
 * Describes one waypoint file format through its base extension, its FileType tag, and factories
 * for a reader and a writer. CsvFileType binds ".csv" to FileType.Csv and to the CSV reader and
 * writer. FileTypeReference finds concrete subclasses by reflection and keys them by GetFileType.
 */
using TortaNia.Formats.Base;
using TortaNia.Formats.Csv;

namespace WelleVia.Editors.Trajectory.Core
{
    public abstract class FileTypeInfo
    {
        public abstract string GetBaseExtension();

        public abstract FileType GetFileType();

        public abstract GisWptReader CreateReader();

        public abstract GisWptWriter CreateWriter();

        /// <summary>
        /// Override to accept several extensions; FileTypeReference matches each entry with a
        /// case-insensitive suffix test.
        /// </summary>
        public virtual string[] GetExtentionList()
        {
            return new[] { GetBaseExtension() };
        }
    }
    public class CsvFileType : FileTypeInfo
    {
        public override string GetBaseExtension()
        {
            return ".csv";
        }

        public override FileType GetFileType()
        {
            return FileType.Csv;
        }

        public override GisWptReader CreateReader()
        {
            return new GisCsvWptReader();
        }

        public override GisWptWriter CreateWriter()
        {
            return new GisCsvWptWriter();
        }
    }
}
