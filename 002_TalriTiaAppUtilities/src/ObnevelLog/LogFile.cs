using System;
using System.IO;

namespace TalriTiaAppUtilities.ObnevelLog {
	/// <summary>
	/// Log target that appends messages to a text file. When the file grows past maxBytes it is
	/// moved to "&lt;name&gt;.old" (replacing an older one) and a new file is started.
	/// </summary>
	public class LogFile : ILogTarget {
		private readonly string fileName;
		private readonly long maxBytes;
		private readonly object sync = new object();

		public LogFile(string fileName, long maxBytes) {
			this.fileName = fileName;
			this.maxBytes = maxBytes;
			string dir = Path.GetDirectoryName(Path.GetFullPath(fileName));
			Directory.CreateDirectory(dir);
		}

		public string FileName { get { return fileName; } }

		public void Write(LogMessage message) {
			lock (sync) {
				var info = new FileInfo(fileName);
				if (maxBytes > 0 && info.Exists && info.Length > maxBytes) {
					string old = fileName + ".old";
					File.Delete(old);
					File.Move(fileName, old);
				}
				File.AppendAllText(fileName, LogUtils.PrepareText(message) + Environment.NewLine);
			}
		}

		public string GetContents() {
			lock (sync) {
				return File.Exists(fileName) ? File.ReadAllText(fileName) : string.Empty;
			}
		}

		public void ClearContents() {
			lock (sync) {
				File.WriteAllText(fileName, string.Empty);
			}
		}
	}
}
