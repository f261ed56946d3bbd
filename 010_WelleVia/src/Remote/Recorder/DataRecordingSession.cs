/*
 * Holds at most one FileSink for recording text. A new setup first closes the previous sink. A
 * null or empty path, or a sink whose file fails to open, leaves the session inactive. Write then
 * drops its data silently, and IsActive reports this.
 */
using System;

namespace WelleVia.Remote.Recorder
{
    public sealed class DataRecordingSession : IDisposable
    {
        private FileSink fileSink;

        public void SetupDataRecording(string filePathOrNull)
        {
            CloseFileSink();

            if (!string.IsNullOrEmpty(filePathOrNull))
            {
                try
                {
                    fileSink = new FileSink(filePathOrNull);
                }
                catch (Exception)
                {
                }
            }
        }

        public bool IsActive()
        {
            return fileSink != null;
        }

        public void Write(string dataPortion)
        {
            if (fileSink != null)
            {
                fileSink.Send(dataPortion);
            }
        }

        public void Dispose()
        {
            CloseFileSink();
        }

        private void CloseFileSink()
        {
            if (fileSink != null)
            {
                fileSink.Dispose();
                // Cleared so IsActive turns false and later writes are dropped.
                fileSink = null;
            }
        }
    }
}
