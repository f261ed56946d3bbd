/*
 * Reports whether a scenario is running and which scenario file it refers to.
 */
namespace WelleVia.Remote.Device.Control
{
	public struct ScenarioStatusInfo
	{
		public readonly bool IsRunning;
		public readonly ScenarioFileName File;

		public ScenarioStatusInfo(bool isRunning, ScenarioFileName scenFile)
		{
			IsRunning = isRunning;
			File = scenFile;
		}
	}
}
