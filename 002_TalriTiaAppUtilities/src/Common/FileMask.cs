using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace TalriTiaAppUtilities.Common
{
	/// <summary>
	/// Utility class for performing operations with masked file names.
	/// </summary>
	public class FileMask
	{
		/// <summary>
		/// Matcher regex for the file mask.
		/// </summary>
		Regex matcher;

		/// <summary>
		/// The raw mask string.
		/// </summary>
		string mask = string.Empty;

		/// <summary>
		/// Constructor. Constructs the matcher regex.
		/// </summary>
		/// <param name="mask">File mask in form of "*.ext"</param>
		public FileMask (string mask)
		{
			this.mask = mask.Trim();
			// Dots are escaped first; replacing them after "*" would also escape the dots produced
			// by ".*". Example: "*.t?t" becomes ^.*[.]t.t$.
			var pattern = '^' + this.mask
					.Replace(".", "[.]")
					.Replace("*", ".*")
					.Replace("?", ".")
					+ '$';
			// Matching ignores case, so "*.TXT" matches "a.txt".
			matcher = new Regex(pattern, RegexOptions.IgnoreCase);
		}

		/// <summary>
		/// Decides whether the file mask matches the input file (name).
		/// </summary>
		/// <param name="path">File name to match.</param>
		/// <returns>Query result.</returns>
		public bool IsMatch (string path)
		{
			// Only the file name is tested, so masks never match directory parts of the path.
			var name = Path.GetFileName(path);
			return matcher.IsMatch(name);
		}

		/// <summary>
		/// Decides whether the file mask matches the input file (name).
		/// </summary>
		/// <param name="path">File name to match.</param>
		/// <param name="maskStr">File mask in form of "*.ext".</param>
		/// <returns>Query result.</returns>
		public static bool IsMatch (string path, string maskStr)
		{
			var matcher = new FileMask(maskStr);
			return matcher.IsMatch(path);
		}

		/// <summary>
		/// Decides whether any of the file masks matches the input file (name).
		/// </summary>
		/// <param name="path">File name to match.</param>
		/// <param name="patterns">File masks in form of "*.ext".</param>
		/// <returns>Query result.</returns>
		public static bool IsMatch (string path, IEnumerable<string> patterns)
		{
			// Each mask is compiled again on every call; an empty set never matches.
			foreach (var pattern in patterns)
				if (IsMatch(path, pattern))
					return true;
			return false;
		}

		/// <summary>
		/// Returns list of files in input directory that match the file mask, sorted by name.
		/// </summary>
		/// <param name="dirPath">Absolute path to input directory.</param>
		/// <param name="pattern">File mask in form of "*.ext".</param>
		/// <returns>List of matching file paths, sorted by name.</returns>
		public static List<string> GetMatchingFilesInDir (string dirPath, string pattern)
		{
			return GetMatchingFilesInDir(dirPath, new List<string> { pattern });
		}

		/// <summary>
		/// Returns list of files in input directory that match any of the file masks, sorted by name.
		/// </summary>
		/// <param name="dirPath">Absolute path to input directory.</param>
		/// <param name="patterns">List of file masks of intrest, each in form of "*.ext".</param>
		/// <returns>List of matching file paths, sorted by name.</returns>
		public static List<string> GetMatchingFilesInDir (
			string dirPath, IEnumerable<string> patterns)
		{
			// Only the top directory is searched, not subdirectories.
			return GetMatchingFiles(Directory.GetFiles(dirPath), patterns);
		}

		/// <summary>
		/// Returns list of files from input list that match the file mask, sorted by name.
		/// </summary>
		/// <param name="filesList">List of original file paths.</param>
		/// <param name="pattern">File mask in form of "*.ext".</param>
		/// <returns>List of matching file paths, sorted by name.</returns>
		public static List<string> GetMatchingFiles (IEnumerable<string> filesList, string pattern)
		{
			return GetMatchingFiles(filesList, new List<string> { pattern });
		}

		/// <summary>
		/// Returns list of files from input list that match any of the file masks, sorted by name.
		/// </summary>
		/// <param name="filesList">List of original file paths.</param>
		/// <param name="patterns">List of file masks of intrest, each in form of "*.ext".</param>
		/// <returns>List of matching file paths, sorted by name.</returns>
		public static List<string> GetMatchingFiles (
			IEnumerable<string> filesList, IEnumerable<string> patterns)
		{
			var matchingFiles = new List<string>();
			// A file matching several masks is added once per mask, so duplicates can appear in
			// the result.
			foreach (var pattern in patterns) {
				var matcher = new FileMask(pattern);
				foreach (var path in filesList)
					if (matcher.IsMatch(path))
						matchingFiles.Add(path);
			}
			// Sorting uses the default culture-sensitive string comparison.
			matchingFiles.Sort();
			return matchingFiles;
		}
	}
}
