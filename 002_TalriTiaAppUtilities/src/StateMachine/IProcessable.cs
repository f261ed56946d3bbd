/*
 * Contract for periodic processing: an init step, a period, a process step and cleanup.
 */
using System;

namespace TalriTiaAppUtilities.StateMachine {
	public interface IProcessable {
		void InitProcessible();
		TimeSpan ProcessPeriod { get; }
		void Process();
		void CleanupProcessible();
	}
}
