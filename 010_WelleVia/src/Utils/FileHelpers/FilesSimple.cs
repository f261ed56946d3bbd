using System;
using System.Collections.Generic;
using System.IO;
using TalriTiaAppUtilities.ObnevelLog;

namespace WelleVia.Utils.FileHelpers
{
    /// <summary>
    /// Whole-file text reads and writes that log a failure instead of throwing it.
    /// </summary>
    public static class FilesSimple
    {
        /// <summary>
        /// Returns the file's lines, or null when the file cannot be read.
        /// </summary>
        public static string[] ReadLines(string path)
        {
            try
            {
                return File.ReadAllLines(path);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Writes each line followed by a line break, replacing the file; false when it fails.
        /// </summary>
        public static bool WriteLines(string path, IEnumerable<string> lines)
        {
            try
            {
                File.WriteAllLines(path, lines);
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Writes the text as it is, replacing the file; false when it fails.
        /// </summary>
        public static bool WriteText(string path, string text)
        {
            try
            {
                File.WriteAllText(path, text);
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return false;
            }
        }
    }
}
