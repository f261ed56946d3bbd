/*
 * Associates a launcher identifier with its FormLauncher and its list of file masks; the enum
 * names each registrable tool.
 */
using System;
using System.Collections.Generic;

namespace GsgUi.Common
{
	public class LauncherRegistration
	{
		public enum Id
		{
			ScenarioEditor,
			RsgEditor,
			TrajectoryEditor,
			EventsEditor,
			DataRecorder,
			ECallTool,
			UnrTool,
			WebBrowser,
			Console,
			FileManager,
			Uploader,
			ScenarioGenerator,
			TrajectoryConverter,
			AntennaPatternEditor,
			SpoofingTestTool,
			Rtcm,
			RsgPlayer,
		}

		public Id LauncherId;

		public FormLauncher Launcher;

		public IList<string> FileMasks;
	}
}
