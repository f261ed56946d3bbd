namespace WelleVia.Remote.ScenarioGenerator
{
    using System;
    using System.IO;

    /// <summary>
    /// Reads a text file line by line and tells how much of it has been read, for progress.
    /// </summary>
    public class TrackingTextFileReader : IDisposable
    {
        private readonly FileStream stream;
        private readonly StreamReader reader;

        public TrackingTextFileReader(string path)
        {
            stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            reader = new StreamReader(stream);
        }

        /// <summary>
        /// Null at the end of the file.
        /// </summary>
        public string ReadLine()
        {
            return reader.ReadLine();
        }

        /// <summary>
        /// Percentage (0..100) of the file's bytes read so far; it advances by the reader's buffer.
        /// </summary>
        public int PercentRead
        {
            get
            {
                long length = stream.Length;
                return length == 0 ? 100 : (int)(stream.Position * 100 / length);
            }
        }

        public void Dispose()
        {
            reader.Dispose();
        }
    }
}
