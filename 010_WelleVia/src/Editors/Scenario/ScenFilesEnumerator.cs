/*
 * Lists scenario-related file names by extension in the folder that holds the scenario, or in the
 * configured repository path when no scenario path is given. Every public lookup funnels into one
 * of two GetFilesNames overloads, which return bare file names without directories. The
 * single-pattern overload logs exceptions instead of throwing. The multi-pattern one, used for
 * navigation and ionosphere data, lets them propagate to the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TalriTiaAppUtilities.Common;
using TalriTiaAppUtilities.ObnevelLog;
using WelleVia.Remote.Device.Files;
using WelleVia.Utils.Settings;

namespace WelleVia.Editors.Scenario
{
	public class ScenFilesEnumerator
	{
		public static List<string> GetEventsFilesNames(string pathScenario)
		{
			return GetFilesNames(pathScenario, "*.even");
		}

		public static List<string> GetEnvironmentModelFilesNames(string pathScenario)
		{
			return GetFilesNames(pathScenario, "*.kmz");
		}

		/// <summary>
		/// Uses the same .kmz pattern as environment models, so both lists are identical.
		/// </summary>
		public static List<string> GetVehicleModelFilesNames(string pathScenario)
		{
			return GetFilesNames(pathScenario, "*.kmz");
		}

		/// <summary>
		/// Results are grouped by pattern in the order nmea, traj, tle rather than sorted together.
		/// </summary>
		public static List<string> GetTrajectoryFilesNames(string pathScenario)
		{
			var result = new List<string>();
			result.AddRange(GetFilesNames(pathScenario, "*.nmea"));
			result.AddRange(GetFilesNames(pathScenario, "*.traj"));
			result.AddRange(GetFilesNames(pathScenario, "*.tle"));
			return result;
		}

		public static List<string> GetAntennaFilesNames(string pathScenario)
		{
			return GetFilesNames(pathScenario, "*.ant");
		}

		public static List<string> GetNavdataFilesNames(string pathScenario)
		{
			return GetFilesNames(pathScenario, SupportedFileTypes.NavDataMasks);
		}

		public static List<string> GetIonoFilesNames(string pathScenario)
		{
			return GetFilesNames(pathScenario, SupportedFileTypes.IonoDataMasks);
		}

		public static string GetFilesRootDir(string pathScenario)
		{
			if (!string.IsNullOrEmpty(pathScenario)) {
				// Path.GetDirectoryName returns null for a root path, and the single-pattern
				// GetFilesNames then skips the search.
				return Path.GetDirectoryName(pathScenario);
			}
			return AppSettings.Scenario.RepoPath.Value;
		}

		#region Private methods

		private static List<string> GetFilesNames(string pathScenario, string pattern)
		{
			var result = new List<string>();
			try
			{
				string rootDir = GetFilesRootDir(pathScenario);
				if (rootDir != null) result.AddRange(Directory.GetFiles(rootDir, pattern).Select(Path.GetFileName));
			}
			catch (Exception ex)
			{
				Log.Error(ex);
			}
			return result;
		}

		private static List<string> GetFilesNames(string pathScenario, IEnumerable<string> patterns)
		{
			var rootDir = GetFilesRootDir(pathScenario);
			var result = FileMask.GetMatchingFilesInDir(rootDir, patterns).Select(Path.GetFileName);
			return result.ToList();
		}

		#endregion Private methods
	}
}
