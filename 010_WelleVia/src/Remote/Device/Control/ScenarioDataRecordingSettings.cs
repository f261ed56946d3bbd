/*
 * Carries the target path for NMEA output recorded during a scenario.
 */
namespace WelleVia.Remote.Device.Control
{
	public class ScenarioDataRecordingSettings
	{
		public string NmeaFilePath;
	}
}
