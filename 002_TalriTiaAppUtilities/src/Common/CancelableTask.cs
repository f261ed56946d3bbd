using System;

namespace TalriTiaAppUtilities.Common
{
	/// <summary>
	/// A task whose execution may be canceled.
	/// </summary>
	public class CancelableTask : ICancelableTask
	{
		/// <summary>
		/// Triggered on cancelling the execution of task.
		/// </summary>
		public event TaskCancelEventHandler TaskCancel;

		/// <summary>
		/// Triggered when the canceled state is reset.
		/// </summary>
		public event TaskResetCancelEventHandler TaskResetCancel;

		/// <summary>
		/// Triggered when the task begins.
		/// </summary>
		public event TaskBeginEventHandler TaskBegin;

		/// <summary>
		/// Triggered when the task ends.
		/// </summary>
		public event TaskEndEventHandler TaskEnd;

		/// <summary>
		/// Constructor. Sets the initial canceled state to false, busy state to false and no exception.
		/// </summary>
		public CancelableTask ()
		{
			canceled = false;
			busy = false;
			exception = null;
		}

		/// <summary>
		/// Cancels the task. Triggers the TaskCancel event.
		/// </summary>
		public void Cancel ()
		{
			// The flag is set before TaskCancel fires so handlers already see IsCanceled true.
			canceled = true;
			if (this.TaskCancel != null)
				this.TaskCancel();
		}

		/// <summary>
		/// Resets the canceled state to false. Triggers the TaskResetCancel event.
		/// </summary>
		public void ResetCanceled ()
		{
			canceled = false;
			if (this.TaskResetCancel != null)
				this.TaskResetCancel();
		}

		/// <summary>
		/// Is the task canceled?
		/// </summary>
		/// <returns>Query result</returns>
		public bool IsCanceled ()
		{
			return this.canceled;
		}

		/// <summary>
		/// Returns the boolean negation of IsCanceled().
		/// </summary>
		/// <returns>True if the task is not canceled</returns>
		public bool IsNotCanceled ()
		{
			return !this.IsCanceled();
		}

		/// <summary>
		/// Returns the boolean negation of IsBusy().
		/// </summary>
		/// <returns>True if the task is not busy</returns>
		public bool IsFinished ()
		{
			return !busy;
		}

		/// <summary>
		/// Is the task busy?
		/// </summary>
		/// <returns>True if the task is busy</returns>
		public bool IsBusy ()
		{
			return this.busy;
		}

		/// <summary>
		/// Sets the busy state. Triggers either TaskBegin on busy state or TaskEnd on not-busy state.
		/// </summary>
		/// <param name="busy">The new busy state</param>
		public void SetBusy (bool busy)
		{
			// Repeating the same busy state raises no event.
			if (this.busy != busy) {
				this.busy = busy;
				if (busy) {
					// A new run starts uncanceled, whether or not a TaskBegin handler is attached.
					canceled = false;
					if (TaskBegin != null)
						TaskBegin();
				} else {
					// The stored exception is never cleared here, so it carries over to the next
					// run unless SetException(null) is called.
					if (TaskEnd != null)
						TaskEnd(exception);
				}
			}
		}

		/// <summary>
		/// Sets the exception that was encountered and caused the task to end. Do not call if task ended successfully.
		/// </summary>
		/// <param name="ex">Exception that the task encountered</param>
		public void SetException (Exception ex)
		{
			this.exception = ex;
		}

		/// <summary>
		/// Retrieves the exception that was encountered while the task was running. Null in case of successful run.
		/// </summary>
		/// <returns>The exception that the task encountered</returns>
		public Exception GetException ()
		{
			return this.exception;
		}

		/// <summary>
		/// Found out if the task currently has an exception set.
		/// </summary>
		/// <returns>True if the task has an exception set</returns>
		public bool HasException ()
		{
			return this.exception != null;
		}

		/// <summary>
		/// The canceled state. True if the task is canceled.
		/// </summary>
		bool canceled;

		/// <summary>
		/// The busy state. True if the task is busy.
		/// </summary>
		bool busy;

		/// <summary>
		/// The exception that the task encountered.
		/// </summary>
		Exception exception;
	}
}
