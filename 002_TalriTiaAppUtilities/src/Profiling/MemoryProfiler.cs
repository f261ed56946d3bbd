using System;

namespace TalriTiaAppUtilities.Profiling
{
	/// <summary>
	/// Memory profiler utility class.
	/// </summary>
	public class MemoryProfiler : IDisposable
	{
		/// <summary>
		/// Constructs the profiler.
		/// </summary>
		/// <param name="actionName">
		/// Profiled action name.
		/// </param>
		public MemoryProfiler(string actionName)
		{
		}

		/// <summary>
		/// Implement IDisposable.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
