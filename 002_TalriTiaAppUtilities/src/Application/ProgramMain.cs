using System;
using System.Windows.Forms;

namespace TalriTiaAppUtilities.Application
{
	/// <summary>
	/// ProgramMain class for C# application's Program.cs.
	/// </summary>
	public class ProgramMain
	{
		/// <summary>
		/// Triggered before control is passed to main event loop.
		/// </summary>
		public event Action BeforeRun;

		/// <summary>
		/// Started after call to Run().
		/// </summary>
		public event Action DoMain;

		/// <summary>
		/// Called after the main loop exits.
		/// </summary>
		public event Action BeforeShutdown;

		/// <summary>
		/// Called at unhandled exception.
		/// </summary>
		public event Action<Exception> Error;

		/// <summary>
		/// Call this method to run the application within ProgramMain.
		/// </summary>
		/// <param name="args">Application's command line params</param>
		public void Run (string[] args)
		{
			System.Windows.Forms.Application.EnableVisualStyles();
			System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

			// The catch and global hooks are installed only when an Error handler exists;
			// otherwise exceptions propagate normally.
			if (this.Error != null) {
				// If someone has attached an error handler, exceptions are reported to it.
				this.ConfigureUnhandledExceptions();
				try {
					this.NotifyBeforeRun();
					// DoMain is invoked without a null check, so a handler must be attached before
					// Run.
					this.DoMain();
					// Skipped if DoMain throws; in that case only Error is raised.
					this.NotifyBeforeShutdown();
				} catch (Exception ex) {
					this.NotifyException(ex);
				}
			} else {
				this.NotifyBeforeRun();
				this.DoMain();
				this.NotifyBeforeShutdown();
			}
		}

		/// <summary>
		/// Sets the main window that is used for handling the unhandled exceptions.
		/// </summary>
		/// <param name="mainForm">Application main window instance.</param>
		public void SetMainForm (Form mainForm)
		{
			this.mainForm = mainForm;
		}

		private void ConfigureUnhandledExceptions ()
		{
			// CatchException must be set before any window is created, which is why it runs before
			// BeforeRun.
			System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			AppDomain.CurrentDomain.UnhandledException += this.ProcessAppException;
			System.Windows.Forms.Application.ThreadException += this.ProcessThrException;
		}

		private void ProcessAppException (object sender, UnhandledExceptionEventArgs e)
		{
			// With a main form, the report is marshalled onto its UI thread so the Error handler
			// can show dialogs.
			if (this.mainForm != null)
				this.mainForm.Invoke((Action)(() => {
					var exception = (Exception)e.ExceptionObject;
					this.NotifyException(exception);
				}));
			else {
				var exception = (Exception)e.ExceptionObject;
				NotifyException(exception);
			}
		}

		private void ProcessThrException (object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			NotifyException(e.Exception);
		}

		private void NotifyException (Exception ex)
		{
			if (this.Error != null)
				this.Error(ex);
		}

		private void NotifyBeforeRun ()
		{
			if (this.BeforeRun != null)
				this.BeforeRun();
		}

		private void NotifyBeforeShutdown ()
		{
			if (this.BeforeShutdown != null)
				this.BeforeShutdown();
		}

		Form mainForm;
	}
}
