using System.IO;

namespace WelleVia.Editors.Antenna
{
    /// <summary>
    /// Static class with TryReadAntennaModel static method
    /// </summary>
    public static class AntennaFileReader
    {
        /// <summary>
        /// Try to read an antenna model of a given file path
        /// </summary>
        /// <param name="path"> Path to file </param>
        /// <param name="model"> Model for storing results </param>
        /// <returns> True if the target file is successfully read </returns>
        public static bool TryReadAntennaModel(string path, AntennaModel model)
        {
            // Only a missing file or a format error turns into false; any other I/O or access
            // exception still reaches the caller.
            try
            {
                Read(path, model);
            }
            catch (FileNotFoundException)
            {
                return false;
            }
            catch (System.FormatException)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Read antenna file and store files in model
        /// </summary>
        /// <param name="path"> Path to file </param>
        /// <param name="model"> Model for storing results </param>
        private static void Read(string path, AntennaModel model)
        {
            // The model is cleared before the file check, so a failed read leaves it empty rather
            // than holding the old measurements.
            model.Clear();

            if (!System.IO.File.Exists(path))
            {
                // Thrown here so the missing file takes the same false path as a file that
                // disappears before opening.
                throw new FileNotFoundException(string.Empty, path);
            }
            using (FileStream fs = System.IO.File.OpenRead(path))
            {
                AntennaFormatReader reader = new AntennaFormatReader();
                reader.Read(fs, model);
            }
        }
    }
}
