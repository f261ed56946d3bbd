using System;
using System.IO;

namespace WelleVia.Editors.Antenna
{
    /// <summary>
    /// Static class with TryWriteAntennaModel static method
    /// </summary>
    public static class AntennaFileWriter
    {
        /// <summary>
        /// Try to write an antenna model of a given file path
        /// </summary>
        /// <param name="path"> Path to file </param>
        /// <param name="model"> Model to be written </param>
        /// <returns> True if the target file is successfully written </returns>
        public static bool TryWriteAntennaModel(string path, AntennaModel model)
        {
            // Every exception, including path and access errors, becomes false, so the caller
            // cannot tell why the write failed.
            try
            {
                Write(path, model);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Write antenna model to a given file
        /// </summary>
        /// <param name="path"> Path to file </param>
        /// <param name="model"> Model to be written </param>
        private static void Write(string path, AntennaModel model)
        {
            // Create truncates an existing file, so a write that fails partway leaves a partial
            // file behind.
            using (FileStream fs = System.IO.File.Create(path))
            {
                var writer = new AntennaFormatWriter();
                writer.Write(fs, model);
            }
        }
    }
}
