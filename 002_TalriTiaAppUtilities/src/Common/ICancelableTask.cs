/*
 * Declares the internal contract for a cancelable task: a cancel flag that can be reset, busy and
 * finished queries, a stored exception, and begin, end, cancel and cancel-reset events, where the
 * end event carries an Exception.
 */
using System;

namespace TalriTiaAppUtilities.Common {
	internal interface ICancelableTask {
		event TaskCancelEventHandler TaskCancel;
		event TaskResetCancelEventHandler TaskResetCancel;
		event TaskBeginEventHandler TaskBegin;
		event TaskEndEventHandler TaskEnd;

		void Cancel();
		void ResetCanceled();
		bool IsCanceled();
		bool IsNotCanceled();
		bool IsFinished();
		bool IsBusy();
		void SetBusy(bool busy);
		void SetException(Exception ex);
		Exception GetException();
		bool HasException();
	}

	public delegate void TaskCancelEventHandler();

	public delegate void TaskResetCancelEventHandler();

	public delegate void TaskBeginEventHandler();

	public delegate void TaskEndEventHandler(Exception ex);
}
