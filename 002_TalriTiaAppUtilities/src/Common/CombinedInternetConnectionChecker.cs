/*
 * Picks one way of testing for an internet connection when the object is built and uses that way
 * on every Check call. The three probing checkers are all created up front, but only the one that
 * matches the chosen method is ever called. The two fixed methods return their answer without
 * touching the network.
 */
namespace TalriTiaAppUtilities.Common
{
    public class CombinedInternetConnectionChecker : IInternetConnectionChecker
    {
        public CombinedInternetConnectionChecker(InternetConnectionCheckMethod method)
        {
            this.method = method;
        }

        public bool Check()
        {
            switch (method)
            {
                case InternetConnectionCheckMethod.Dns:
                    return dnsChecker.Check();

                case InternetConnectionCheckMethod.Ping:
                    return pingChecker.Check();

                case InternetConnectionCheckMethod.Http:
                    return httpChecker.Check();

                case InternetConnectionCheckMethod.AlwaysOn:
                    return true;

                case InternetConnectionCheckMethod.AlwaysOff:
                    return false;

                // Any enum value that has no case here, such as one cast from an out-of-range
                // integer, is treated as online.
                default:
                    return true;
            }
        }

        private InternetConnectionCheckMethod method;
        private DnsInternetConnectionChecker dnsChecker = new DnsInternetConnectionChecker();
        private HttpInternetConnectionChecker httpChecker = new HttpInternetConnectionChecker();
        private PingInternetConnectionChecker pingChecker = new PingInternetConnectionChecker();
    }
}
