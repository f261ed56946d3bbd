/*
 * Chooses plain or zipped KML from the path's extension, compared without case. A .kml path is
 * read or written as text, and a .kmz path as a zip archive through Ionic.Zip. Any other extension
 * raises FormatException.
 */
namespace TortaNia.Formats.Kml
{
	using System;
	using System.IO;
	using Ionic.Zip;

	internal class KmlFile
	{
		public static string Read(string path)
		{
			string extension = Path.GetExtension(path) ?? string.Empty;
			extension = extension.ToLower();

			// kml file
			if (extension.Equals(".kml"))
				return File.ReadAllText(path);

			// kmz file
			if (extension.Equals(".kmz"))
			{
				using (var archive = new ZipInputStream(path))
				{
					ZipEntry entry;
					// The text of the first non-directory entry is returned; an archive without
					// one falls through to the extension exception.
					while ((entry = archive.GetNextEntry()) != null)
					{
						// there should be only one file in zip-archive
						if (!entry.IsDirectory)
							return new StreamReader(archive).ReadToEnd();
					}
				}
			}

			throw new FormatException($"Unknown file extension: {path}");
		}

		public static void Write(string path, Stream content)
		{
			string extension = Path.GetExtension(path) ?? string.Empty;
			extension = extension.ToLower();

			// kml file
			if (extension.Equals(".kml"))
			{
				// The caller's stream is left at its end after writing, so it is rewound before
				// reading.
				content.Seek(0, SeekOrigin.Begin);
				File.WriteAllText(path, new StreamReader(content).ReadToEnd());
			}
			// kmz file
			else if (extension.Equals(".kmz"))
			{
				using (var archive = new ZipOutputStream(path))
				{
					// The single entry is named after the archive; e.g. route.kmz holds route.kml.
					var filename = Path.GetFileNameWithoutExtension(path) + ".kml";
					archive.PutNextEntry(filename);
					content.Seek(0, SeekOrigin.Begin);
					content.CopyTo(archive);
				}
			}
			else
				throw new FormatException($"Unknown file extension: {path}");
		}
	}
}
