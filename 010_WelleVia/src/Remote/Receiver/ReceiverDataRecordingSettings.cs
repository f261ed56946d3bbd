/*
 * Plain holder for two path strings, one for NMEA logs and one for raw logs.
 */
namespace WelleVia.Remote.Receiver
{
    public class ReceiverDataRecordingSettings
    {
        public string NmeaLogPath;
        public string RawLogPath;
    }
}
