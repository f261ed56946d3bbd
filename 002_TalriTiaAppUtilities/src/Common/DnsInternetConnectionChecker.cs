/*
 * Reports a connection as present when a DNS lookup of a fixed host name succeeds; any exception
 * from the lookup means offline.
 */
using System.Net;

namespace TalriTiaAppUtilities.Common
{
    public class DnsInternetConnectionChecker : IInternetConnectionChecker
    {
        public bool Check()
        {
            try
            {
                var host = Dns.GetHostEntry("maps.google.com");
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
