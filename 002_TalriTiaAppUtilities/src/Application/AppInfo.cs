using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace TalriTiaAppUtilities.Application
{
	/// <summary>
	/// Information about currently running application
	/// </summary>
	public class AppInfo
	{
		/// <summary>
		/// Retrieves product name from assembly.
		/// </summary>
		/// <returns>Associated product name value.</returns>
		public static string GetAppProductName ()
		{
			// The entry assembly is the host executable, not this library, so every value comes
			// from the application's own assembly attributes.
			Assembly assembly = Assembly.GetEntryAssembly();
			object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
			// No attribute declared yields an empty string rather than an exception.
			if (attributes.Length <= 0)
				return string.Empty;

			AssemblyProductAttribute attr = (AssemblyProductAttribute)attributes[0];
			return attr.Product;
		}

		/// <summary>
		/// Retrieves company name from assembly.
		/// </summary>
		/// <returns>Associated company name value.</returns>
		public static string GetAppCompanyName ()
		{
			Assembly assembly = Assembly.GetEntryAssembly();
			object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
			if (attributes.Length <= 0)
				return string.Empty;

			AssemblyCompanyAttribute attr = (AssemblyCompanyAttribute)attributes[0];
			return attr.Company;
		}

		/// <summary>
		/// Retrieves version value from assembly.
		/// </summary>
		/// <returns>String representation of associated version value.</returns>
		public static string GetAppVersion ()
		{
			Assembly assembly = Assembly.GetEntryAssembly();
			return assembly.GetName().Version.ToString();
		}

		/// <summary>
		/// Retrieves copyright value from assembly.
		/// </summary>
		/// <returns>Associated copyright value.</returns>
		public static string GetAppCopyright ()
		{
			Assembly assembly = Assembly.GetEntryAssembly();
			object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
			if (attributes.Length <= 0)
				return string.Empty;

			AssemblyCopyrightAttribute attr = (AssemblyCopyrightAttribute)attributes[0];
			return attr.Copyright;
		}

		/// <summary>
		/// Retrieves hg revision in which the application executable was built.
		/// </summary>
		/// <returns>Mercurial revision or string.Empty if no Revision.txt is embedded in the executable.</returns>
		public static string GetHgRevision ()
		{
			string hgRevision = string.Empty;
			var assembly = Assembly.GetEntryAssembly();
			string[] resNames = assembly.GetManifestResourceNames();
			foreach (string resName in resNames) {
				// Resource names carry a namespace prefix, so only the suffix is compared; the
				// first match wins.
				if (resName.EndsWith("Revision.txt")) {
					using (Stream stream = assembly.GetManifestResourceStream(resName))
					using (var reader = new StreamReader(stream))
						hgRevision = reader.ReadLine().Trim();
					break;
				}
			}
			return hgRevision;
		}
	}
}
