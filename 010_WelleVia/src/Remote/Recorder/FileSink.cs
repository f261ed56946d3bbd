/*
 * Writes text chunks to a UTF-8 file, replacing any existing file. An optional separator follows
 * every chunk. Process does nothing because writes go straight to the writer. Dispose can be
 * called more than once.
 */
using System.IO;
using System.Text;

namespace WelleVia.Remote.Recorder
{
    public class FileSink : IRecordSink
    {
        private StreamWriter fileStream;
        private readonly string chunksSeparator;

        public FileSink(string filePath, string chunksSeparator = null)
        {
            fileStream = new StreamWriter(filePath, false, Encoding.UTF8);
            this.chunksSeparator = chunksSeparator;
        }

        public void Send(string textData)
        {
            fileStream.Write(textData);
            // A null separator writes chunks back to back.
            if (chunksSeparator != null)
            {
                fileStream.Write(chunksSeparator);
            }
        }

        public void Dispose()
        {
            if (fileStream != null)
            {
                fileStream.Dispose();
                fileStream = null;
            }
        }

        public void Process()
        {
        }
    }
}
