/*
 * Names the connectivity check methods: DNS, ping, HTTP, AlwaysOn and AlwaysOff.
 */
namespace TalriTiaAppUtilities.Common {
	public enum InternetConnectionCheckMethod {
		Dns,
		Ping,
		Http,
		AlwaysOn,
		AlwaysOff
	}
}
