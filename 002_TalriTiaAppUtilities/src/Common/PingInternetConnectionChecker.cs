/*
 * Treats the internet as reachable when a single 32-byte ICMP echo to a fixed host gets a
 * successful reply within one second; a failed name lookup and any other exception count as
 * offline.
 */
using System.Net.NetworkInformation;

namespace TalriTiaAppUtilities.Common
{
    public class PingInternetConnectionChecker : IInternetConnectionChecker
    {
        public bool Check()
        {
            var ping = new Ping();
            var buffer = new byte[32];
            var pingOptions = new PingOptions();

            try
            {
                var pingResult = ping.Send("maps.google.com", 1000, buffer, pingOptions);
                return null != pingResult && pingResult.Status == IPStatus.Success;
            }
            catch
            {
                return false;
            }
        }
    }
}
