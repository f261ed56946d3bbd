using WelleVia.Editors.Trajectory.Exporter;
using GsgUi.Editors.Trajectory.GoogleMaps;
using GsgUi.Editors.Trajectory.Rsg;

namespace GsgUi.Common
{
	/// <summary>
	/// The services that hand back editors' windows (built with the editors).
	/// </summary>
	public static partial class GsgUiServices
	{
		/// <summary>
		/// Opens the file in a new RSG editor through its launcher; null when no editor was made.
		/// </summary>
		public static RsgEditor OpenRsgEditor(string path)
		{
			return InvokeLauncher(LauncherRegistration.Id.RsgEditor, path) as RsgEditor;
		}

		/// <summary>
		/// Opens an empty trajectory editor through its launcher; null when no editor was made.
		/// </summary>
		public static FormGMapsTrajectoryEditor OpenTrajectoryEditor()
		{
			return InvokeLauncher(LauncherRegistration.Id.TrajectoryEditor) as FormGMapsTrajectoryEditor;
		}

		/// <summary>
		/// Shows the trajectory converter over the main frame with the given source, until closed.
		/// </summary>
		public static void OpenTrajectoryConverterModal(ISource source)
		{
			using (var converter = new GmUcConverter { ExternalSource = source })
			{
				converter.ShowDialog(mainForm);
			}
		}
	}
}
