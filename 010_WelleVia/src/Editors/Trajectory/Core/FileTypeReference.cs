/*
 * Builds, once per process, a lookup from FileType to the FileTypeInfo that handles it, and
 * resolves a format either by enum value or by file name extension. The static constructor scans
 * the assembly that defines FileTypeInfo for concrete subclasses and creates each one with its
 * parameterless constructor. Adding such a class is therefore enough to register a new format.
 * Both lookups report an unknown format as FormatException, which CheckFileType turns into false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace WelleVia.Editors.Trajectory.Core
{
    public static class FileTypeReference
    {
        private static readonly Dictionary<FileType, FileTypeInfo> fileTypes;

        static FileTypeReference()
        {
            fileTypes = new Dictionary<FileType, FileTypeInfo>();
            var baseType = typeof (FileTypeInfo);
            var assembly = baseType.Assembly;
            var types = assembly.GetTypes().Where(
                type => baseType.IsAssignableFrom(type) && (baseType != type) && !type.IsAbstract);
            foreach (var fileType in types)
            {
                var info = (FileTypeInfo) Activator.CreateInstance(fileType);
                // If two subclasses return the same FileType, Add throws, the static constructor
                // fails, and later uses of the class throw TypeInitializationException.
                fileTypes.Add(info.GetFileType(), info);
            }
        }

        public static FileTypeInfo GetFileTypeInfo(FileType fileType)
        {
            try
            {
                return fileTypes[fileType];
            }
            catch (KeyNotFoundException ex)
            {
                throw new FormatException(@"File type " + fileType + @"not found", ex);
            }
        }

        public static bool CheckFileType(string path, FileType fileType)
        {
            try
            {
                // A path with no extension, or with an unregistered one, gives false rather than
                // an exception.
                return GetFileTypeInfo(path).GetFileType() == fileType;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Matches when a registered extension ends with the path's extension, ignoring case; for
        /// example, "route.CSV" gives ".csv" and finds CsvFileType. A null or empty argument yields
        /// an empty extension, which every entry ends with, so the first entry enumerated is
        /// returned.
        /// </summary>
        public static FileTypeInfo GetFileTypeInfo(string fileNameOrExtension)
        {
            var extension = GetExtension(fileNameOrExtension);
            var result = fileTypes.Where(value => value.Value.GetExtentionList()
                .Where(val => val.EndsWith(extension, StringComparison.OrdinalIgnoreCase)).Count() > 0);
            if (result.Count() > 0)
            {
                return result.ElementAt(0).Value;
            }
            throw new FormatException(@"File type with extention " + extension + @"not found");
        }

        private static string GetExtension(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }
            var extension = Path.GetExtension(path);
            if (string.IsNullOrEmpty(extension))
            {
                // A non-empty name without an extension, such as "route", fails here.
                throw new FormatException(string.Format(@"Unable to get file extension: {0}", path));
            }
            return extension.ToLower();
        }
    }
}
