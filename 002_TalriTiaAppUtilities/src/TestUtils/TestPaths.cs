/*
 * Finds folders inside the source tree for tests by climbing up from the executing assembly's
 * folder until an ancestor holds a ".git" folder or file, then appending a relative path given by
 * the caller. The data and temp folders under that path are created on demand, and the emulator
 * file-system root sits beneath the data folder. A test config XML file in the data folder
 * supplies a resource string.
 */
using System.Reflection;
using System.IO;
using System.Xml;

namespace TalriTiaAppUtilities.TestUtils
{
	public static class TestPaths
	{
		public static string GetDataDir(string relativePathInSourceTree)
		{
			// The relative path is appended as is, so it needs a trailing separator: "\proj\"
			// gives "C:\repo\proj\data\".
			string dataDir = GetPathInSourceTree(relativePathInSourceTree) + @"data\";
			if (!Directory.Exists(dataDir))
			{
				Directory.CreateDirectory(dataDir);
			}
			return dataDir;
		}

		public static string GetTempDir(string relativePathInSourceTree)
		{
			string tempDir = GetPathInSourceTree(relativePathInSourceTree) + @"temp\";
			if (!Directory.Exists(tempDir))
			{
				Directory.CreateDirectory(tempDir);
			}
			return tempDir;
		}

		public static string GetFsRootDir(string relativePathInSourceTree)
		{
			return GetDataDir(relativePathInSourceTree) + @"Emulator\FsRoot\";
		}

		/// <summary>
		/// The search starts at the parent of the assembly's folder, so that folder itself is never
		/// tested. Reaching the drive root throws DirectoryNotFoundException. The root found has no
		/// trailing separator, so the relative path should start with one.
		/// </summary>
		public static string GetPathInSourceTree(string relativePathInSourceTree)
		{
			string execPath = Assembly.GetExecutingAssembly().Location;
			string execDir = Path.GetDirectoryName(execPath);

			string rootPath = Path.GetPathRoot(execPath);

			string rootDir = null;
			string path = execDir;
			do
			{
				path = Path.GetFullPath(path + @"\..");
				if (path == rootPath)
				{
					break;
				}

				string projFilePath = path + @"\.git";
				DirectoryInfo dirInfo = new DirectoryInfo(projFilePath);
				if (dirInfo.Exists)
				{
					rootDir = path;
					// A continue in a do-while jumps to the condition, which ends the loop now
					// that rootDir is set.
					continue;
				}
				FileInfo fileInfo = new FileInfo(projFilePath);
				if (fileInfo.Exists)
				{
					rootDir = path;
				}
			}
			while (rootDir == null);

			if (rootDir == null)
			{
				throw new DirectoryNotFoundException("Root directory of source tree is not found");
			}

			return rootDir + relativePathInSourceTree;
		}

		public static string GetTestUnitResourceString(string relativePathInSourceTree)
		{
			string dataDir = GetDataDir(relativePathInSourceTree);
			string configFile = "TestGsgCommunication.config.xml";
			string pathToConfigFile = dataDir + configFile;

			if (!File.Exists(pathToConfigFile))
			{
				// A missing config file is not an error; it yields an empty string.
				return string.Empty;
			}
			XmlDocument doc = new XmlDocument();
			doc.Load(pathToConfigFile);
			// Takes the "value" attribute of the first "resource" child of the root element. If
			// the element or the attribute is missing, this throws NullReferenceException.
			XmlNode communication = doc.DocumentElement.SelectSingleNode("resource");
			string testUnitResourceString = communication.Attributes["value"].InnerText;
			return testUnitResourceString;
		}
	}
}
