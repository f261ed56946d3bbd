using System.Windows.Forms;
using WelleVia.Utils.Security;
using WelleVia.Utils.Settings;

namespace GsgUi.Common
{
	/// <summary>
	/// The registration check made when the main frame first shows.
	/// </summary>
	public static class StartupChecker
	{
		public enum CheckResult
		{
			/// <summary>Go on (registered, not required, or in the restricted mode).</summary>
			Ok,
			/// <summary>A key was registered; it takes effect after a restart.</summary>
			Restart,
			/// <summary>The program should close.</summary>
			Exit,
		}

		/// <summary>
		/// Ok when registration is not required or the program is registered. Otherwise the
		/// registration box decides: a registered key asks for a restart, "continue work" goes on in
		/// the restricted mode (as does a box the user asked not to show again), anything else
		/// exits. The licence stays expired until a key is registered.
		/// </summary>
		public static CheckResult CheckRegistration()
		{
			if (!SecurityManager.IsRegistrationRequired() || SecurityManager.IsRegistered())
				return CheckResult.Ok;

			if (AppSettings.General.HideRegisterBox.Value != 0)
				return CheckResult.Ok;

			using (var registerBox = new FormRegisterBox())
			{
				switch (registerBox.ShowDialog(GsgUiServices.GetMainForm()))
				{
					case DialogResult.OK:
						return CheckResult.Restart;
					case DialogResult.Cancel:
						return CheckResult.Ok;
					default:
						return CheckResult.Exit;
				}
			}
		}
	}
}
