/*
 * Internal callback contract that receives the online state as a bool.
 */
namespace TalriTiaAppUtilities.Common {
	internal interface IInternetConnectionStatusEventHandler {
		void OnInternetConnectionStatusChanged(bool isOnline);
	}
}
