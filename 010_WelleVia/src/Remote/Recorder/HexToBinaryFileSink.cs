using System.IO;
using TalriTiaAppUtilities.Converters;

namespace WelleVia.Remote.Recorder
{
    /// <summary>
    /// Binary file sink receiving RAW data in text (RAW in hex format)
    /// Converts RAW hex->ANSI and writes data to binary file
    /// </summary>
    public class HexToBinaryFileSink : IRecordSink
    {
        private BinaryWriter fileStreamWriter;

        public HexToBinaryFileSink(string filePath)
        {
            // FileMode.Create overwrites any existing file.
            FileStream fileStream = new FileStream(filePath, FileMode.Create);
            fileStreamWriter = new BinaryWriter(fileStream);
        }

        public void Send(string hexData)
        {
            this.fileStreamWriter.Write(HexConverter.HexStringToByteArray(hexData));
        }

        public void Process()
        {
        }

        public void Dispose()
        {
            // Safe to call repeatedly; disposing the writer also closes the file.
            if (fileStreamWriter != null)
            {
                fileStreamWriter.Dispose();
                fileStreamWriter = null;
            }
        }
    }
}
