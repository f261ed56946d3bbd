/*
 * Bundles a scenario name, a test title and the base part of a log file name as read-only fields
 * set once in the constructor.
 */
namespace WelleVia.Remote.ECall
{
	public class TestStrings
	{
		public TestStrings(string scenarioName, string testTitle, string basePartOfLogFileName)
		{
			ScenarioName = scenarioName;
			TestTitle = testTitle;
			BasePartOfLogFileName = basePartOfLogFileName;
		}

		public readonly string ScenarioName;
		public readonly string TestTitle;
		/// <summary>
		/// For log creation
		/// </summary>
		public readonly string BasePartOfLogFileName;
	}
}
