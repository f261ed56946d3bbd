using System;
using System.IO;

namespace WelleVia.Remote.Recorder
{
    public sealed class RawRecordingSession : IDisposable
    {
        private FileStream fileStream;

        /// <summary>
        /// File, which contains all data, received from unit
        /// </summary>
        public Stream BaseStream { get { return fileStream; } }

        /// <summary>
        /// Takes a file path for the raw file log obtained by COM port recording
        /// </summary>
        public void SetupDataRecording(string filePathOrNull)
        {
            // Any previous file is closed first, so a null or empty path simply stops recording.
            CloseFileSink();
            // Recreate file with new name
            if (!string.IsNullOrEmpty(filePathOrNull))
            {
                try
                {
                    // FileMode.Create overwrites an existing file; on failure the error is
                    // swallowed and the session stays inactive.
                    fileStream = new FileStream(filePathOrNull, FileMode.Create);
                }
                catch (Exception)
                {
                }
            }
        }

        public bool IsActive()
        {
            return !(fileStream == null);
        }

        public void Write(byte[] dataPortion)
        {
            // Writes are silently dropped while no file is open.
            if(fileStream != null)
            {
                fileStream.Write(dataPortion, 0, dataPortion.Length);
            }
        }

        public void Dispose()
        {
            CloseFileSink();
        }

        private void CloseFileSink()
        {
            if (fileStream != null)
            {
                fileStream.Dispose();
                fileStream = null;
            }
        }
    }
}
