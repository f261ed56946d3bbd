using System.Collections.Generic;
using System.Linq;
using TalriTiaAppUtilities.Translation;
using WelleVia.Remote.Device.Files;
using GsgUi.Common;
using GsgUi.Translation;

namespace GsgUi.Utils
{
	/// <summary>
	/// File dialog filters of the tools, named by the FilesFilter* texts, with the masks of
	/// SupportedFileTypes. Each entry reads "Name (*.a; *.b)|*.a;*.b".
	/// </summary>
	public static class GsgFileFilters
	{
		const string MaskAll = "*.*";
		const string MaskHtml = "*.html";

		public static string GetFilesFilterTrajectory()
		{
			return Compose(GsgUiTranslation.FilesFilterTrajectory(), SupportedFileTypes.PointTrajectoriesDataMasks);
		}

		/// <summary>
		/// The trajectory files, then all files.
		/// </summary>
		public static string GetFilesFilterAllTrajectories()
		{
			return GetFilesFilterTrajectory() + "|" + Compose(GsgUiTranslation.FilesFilterAll(), new[] { MaskAll });
		}

		public static string GetFilesFilterRsgTrajectory()
		{
			return Compose(GsgUiTranslation.FilesFilterRsgTrajectory(), SupportedFileTypes.RsgTrajectoriesDataMasks);
		}

		public static string GetFilesFilterAntennaPattern()
		{
			return Compose(GsgUiTranslation.FilesFilterAntennaPattern(), new[] { SupportedFileTypes.MaskAntenna });
		}

		public static string GetFilesFilterHtmlLog()
		{
			return Compose(GsgUiTranslation.FilesFilterHtmlLog(), new[] { MaskHtml });
		}

		/// <summary>
		/// Every mask the launchers accept in one entry, then one entry per launcher with masks, then
		/// all files.
		/// </summary>
		public static string GetFilesFilterForLaunchers(IEnumerable<LauncherRegistration> launchers)
		{
			var withMasks = launchers.Where(l => l.FileMasks != null && l.FileMasks.Count > 0).ToList();
			var entries = new List<string>();
			entries.Add(Compose(CommonTranslation.Files(), withMasks.SelectMany(l => l.FileMasks).Distinct()));
			entries.AddRange(withMasks.Select(l => Compose(GetLauncherFilesName(l.LauncherId), l.FileMasks)));
			entries.Add(Compose(GsgUiTranslation.FilesFilterAll(), new[] { MaskAll }));
			return string.Join("|", entries);
		}

		static string GetLauncherFilesName(LauncherRegistration.Id id)
		{
			switch (id)
			{
				case LauncherRegistration.Id.ScenarioEditor:
					return GsgUiTranslation.FilesFilterScenario();
				case LauncherRegistration.Id.RsgEditor:
					return GsgUiTranslation.FilesFilterRsgTrajectory();
				case LauncherRegistration.Id.TrajectoryEditor:
					return GsgUiTranslation.FilesFilterTrajectory();
				case LauncherRegistration.Id.EventsEditor:
					return GsgUiTranslation.FilesFilterEvent();
				case LauncherRegistration.Id.AntennaPatternEditor:
					return GsgUiTranslation.FilesFilterAntennaPattern();
				default:
					return CommonTranslation.Files();
			}
		}

		static string Compose(string name, IEnumerable<string> masks)
		{
			var list = masks.ToList();
			return name + " (" + string.Join("; ", list) + ")|" + string.Join(";", list);
		}
	}
}
