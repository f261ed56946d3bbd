using System;
using System.IO;
using System.Reflection;

namespace TalriTiaAppUtilities.Application
{
	/// <summary>
	/// Common application paths.
	/// </summary>
	public class AppPath
	{
		/// <summary>
		/// The directory from which the application was executed.
		/// </summary>
		/// <returns></returns>
		public static string GetDirAppRoot()
		{
			// Uses the executing assembly, i.e. the folder holding this library, which is the
			// application folder only when the library is deployed beside the executable.
			return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// Private directory for current user in OS's Application Data directory.
		/// </summary>
		/// <returns>Path to directory "Product\" in Application Data directory.</returns>
		public static string GetDirAppData()
		{
			// Every directory getter ends with a separator so callers can append a file or
			// subfolder name directly.
			return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
				+ Path.DirectorySeparatorChar
				+ AppInfo.GetAppProductName() + Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// Common directory for all application users.
		/// </summary>
		/// <returns></returns>
		public static string GetDirCommonAppData()
		{
			return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
				+ Path.DirectorySeparatorChar
				+ AppInfo.GetAppProductName() + Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// Path to directory in which current user stores his own application data, eg. repository if the app has one.
		/// </summary>
		/// <returns>Path to directory "Company\Product\" in User Application Documents directory.</returns>
		public static string GetDirAppUserDocs()
		{
			// Personal is the user's Documents folder; the result is Documents\Company\Product\.
			return Environment.GetFolderPath(Environment.SpecialFolder.Personal)
				+ Path.DirectorySeparatorChar
				+ AppInfo.GetAppCompanyName() + Path.DirectorySeparatorChar
				+ AppInfo.GetAppProductName() + Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// Directory for storing media repository.
		/// </summary>
		/// <returns>Directory where Media Repository is located.</returns>
		public static string GetDirAppRepo()
		{
			return GetDirAppUserDocs() + "Repository" + Path.DirectorySeparatorChar;
		}
		/// <summary>
		/// Directory for storing application logs.
		/// </summary>
		/// <returns>Path to directory where logs are stored.</returns>
		public static string GetDirAppLogs()
		{
			return GetDirAppUserDocs() + "Logs" + Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// Path to settings file for current user.
		/// </summary>
		/// <returns>Normal Java props file with application settings.</returns>
		public static string GetPathSettings()
		{
			// Lives in the per-user Application Data folder, so settings differ between users.
			return GetDirAppData() + "AppSettings.properties";
		}

		/// <summary>
		/// Gets path to help file stored in application's "Help" subdirectory.
		/// </summary>
		/// <param name="fileName">Help file name, eg. "Overview.htm".</param>
		/// <returns>Full path to the help file.</returns>
		public static string GetPathHelp(string fileName)
		{
			// No check is made that the file exists or that fileName is a plain name.
			return GetDirAppRoot() + "Help" + Path.DirectorySeparatorChar + fileName;
		}
	}
}
