namespace TalriTiaAppUtilities.Common
{
	/// <summary>
	/// File filter helpers.
	/// </summary>
	public static class FileFilterUtils
	{
		/// <summary>
		/// Creates a file filter string for use with file system dialogs.
		/// </summary>
		/// <param name="filterName">
		/// Human-readable file filter name.
		/// </param>
		/// <param name="extensions">
		/// File extensions, without the dot, eg. "xml", "doc", "docx".
		/// </param>
		/// <returns>
		/// File filter for file dialogs.
		/// </returns>
		public static string ComposeFileDialogFilterString(string filterName, params string[] extensions)
		{
			string result = filterName;
			string description = "";
			string patterns = "";

			// Example: ("Text", "txt", "log") gives "Text (*.txt; *.log)|*.txt;*.log".
			foreach (string extension in extensions)
			{
				string pattern = "*." + extension;
				if (description.Length == 0)
					description += " (";
				else
					description += "; ";
				description += pattern;
				if (patterns.Length > 0)
					patterns += ";";
				patterns += pattern;
			}
			// With no extensions the result is "Name)|", since the opening bracket is added only
			// with the first pattern.
			description += ")";

			result = result + description + "|" + patterns;
			return result;
		}
	}
}
