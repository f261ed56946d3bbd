using System.Collections.Generic;

namespace TalriTiaAppUtilities.ObnevelLog {
	/// <summary>
	/// A named log: each message goes through the preprocessors in the order they were added,
	/// then to every target. Targets may be added and removed while the program runs (a log
	/// window attaches itself while it is open).
	/// </summary>
	public class Logger {
		private readonly List<ILogPreprocessor> preprocessors = new List<ILogPreprocessor>();
		private readonly List<ILogTarget> targets = new List<ILogTarget>();

		public Logger(string name) {
			Name = name;
		}

		public string Name { get; private set; }

		/// <summary>
		/// A copy, so callers may enumerate it while targets change.
		/// </summary>
		public IList<ILogTarget> Targets {
			get { lock (targets) return targets.ToArray(); }
		}

		public void AddPreprocessor(ILogPreprocessor preprocessor) {
			lock (targets) preprocessors.Add(preprocessor);
		}

		public void AddTarget(ILogTarget target) {
			lock (targets) targets.Add(target);
		}

		public void RemoveTarget(ILogTarget target) {
			lock (targets) targets.Remove(target);
		}

		public void Write(LogLevel level, string text) {
			var message = new LogMessage(level, text);
			lock (targets) {
				foreach (var preprocessor in preprocessors) {
					preprocessor.Preprocess(ref message);
				}
				foreach (var target in targets) {
					target.Write(message);
				}
			}
		}
	}
}
