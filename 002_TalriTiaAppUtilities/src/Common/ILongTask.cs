/*
 * Declares progress reporting for a long task: a range and a current value, each with an event
 * delegate carrying those numbers.
 */
namespace TalriTiaAppUtilities.Common {
	internal interface ILongTask {
		event TaskProgressInitEventHandler TaskProgressInit;
		event TaskProgressChangedEventHandler TaskProgressChanged;

		void SetProgressRange(int min, int max);
		void UpdateProgress(int value);
	}

	public delegate void TaskProgressInitEventHandler(int min, int max);

	public delegate void TaskProgressChangedEventHandler(int value);
}
