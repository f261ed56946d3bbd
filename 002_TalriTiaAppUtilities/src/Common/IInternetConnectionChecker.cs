/*
 * Contract for a connectivity check whose Check returns true or false.
 */
namespace TalriTiaAppUtilities.Common {
	public interface IInternetConnectionChecker {
		bool Check();
	}
}
